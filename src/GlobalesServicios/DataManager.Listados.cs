using System;
using System.Data;
using AgrocoopDataDTOs;
using AgrocoopEntities;

namespace GlobalesServicios
{
    /// <summary>
    /// Los DataSet de los listados.
    /// </summary>
    public partial class DataManager
    {
        public DataSet EXPEDIENTES_BOLETIN_ANALISIS_GET_DATASET(Guid idExpediente)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetDiarioRetenciones(FacturacionCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetInformeFotoEmpresa(Condicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetMunicipios()
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSet_InformeProduccion(Condicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatosListadoRegistroAceite(CosechasCondicion condiciones, TipoRegistroAceite tipoRegistro)
        {
            throw new NotImplementedException();
        }

        public DataSet Traspasos_GetDataSet_DiarioTraspasos(ProduccionCondicion condicion)
        {
            throw new NotImplementedException();
        }
    }
}

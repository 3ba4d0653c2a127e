using System;
using System.Collections.Generic;
using System.Data;
using Globales.ClasesGlobales.Documentos;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Pres_ventaRepository : Repositorio<Pres_venta>
    {
        public Pres_ventaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetConsultaDiarioPresVenta(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public List<LineaDocumentoDTO> GetLineasAsociadasFromSerieNumero(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public List<LineaDocumentoDTO> GetLineasFromSerieNumero(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public List<LineaDocumentoDTO> GetLineasPersona(string persona, byte? estado)
        {
            throw new NotImplementedException();
        }

        public Pres_venta Pres_venta_GetByIdIncludeLineas(string Serie, long Numero)
        {
            throw new NotImplementedException();
        }

        public List<Pres_venta_lineas> Pres_venta_lineas_GetByIds(List<Guid> listIds)
        {
            throw new NotImplementedException();
        }
    }
}

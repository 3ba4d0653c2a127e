using System;
using System.Collections.Generic;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;

namespace GlobalesServicios
{
    /// <summary>
    /// Municipios, estadísticas de ventas, asientos, producción e integración contable.
    /// </summary>
    public partial class DataManager
    {
        public ObjGlobal DATISA_GenerarIntegracionContable(IntegracionDatisaDTO dto)
        {
            throw new NotImplementedException();
        }

        public List<DATISADocumentoIntegrar> DATISA_GetDocumentosAIntegrar(IntegracionDatisaDTO dto)
        {
            throw new NotImplementedException();
        }

        public List<PeriodicidadClientes> Estadisticas_GetPeriodicidadClientes(int month)
        {
            throw new NotImplementedException();
        }

        public bool HasAsientoReferences(short idAsiento)
        {
            throw new NotImplementedException();
        }

        public Municipio Municipio_GetByCodigoIne(string codigoIne)
        {
            throw new NotImplementedException();
        }

        public Municipio Municipio_GetByPrimerCodigoPostal(string codigopostal)
        {
            throw new NotImplementedException();
        }

        public string Municipio_GetDescripcion(Guid Codigo)
        {
            throw new NotImplementedException();
        }

        public void OP_Ordena_Prioridades_Dia(int? fkCentro, DateTime fecha)
        {
            throw new NotImplementedException();
        }

        public List<VentasInforme> VentasInforme_GetByMes(int month)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Linq;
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
            return db.Lista<Municipio>("`Codigo_ine` = @p0", codigoIne).FirstOrDefault();
        }

        public Municipio Municipio_GetByPrimerCodigoPostal(string codigopostal)
        {
            return db.Lista<Municipio>("`Codigo` = (SELECT `Fk_municipio` FROM `Codigos_postales` WHERE `Codigo_postal` = @p0 LIMIT 1)", codigopostal).FirstOrDefault();
        }

        public string Municipio_GetDescripcion(Guid Codigo)
        {
            return (string)db.Escalar("SELECT `Descripcion` FROM `Municipio` WHERE `Codigo` = @p0", Codigo);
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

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

        /// <summary>
        /// Prioridades 1, 2, 3... a las órdenes del centro y día: primero las que ya tenían, después por número.
        /// </summary>
        public void OP_Ordena_Prioridades_Dia(int? fkCentro, DateTime fecha)
        {
            db.Ejecuta("UPDATE `Op` JOIN (SELECT `Id`, ROW_NUMBER() OVER (ORDER BY `Prioridad` IS NULL, `Prioridad`, `Numero`) AS `n` FROM `Op` WHERE `Fk_centro` <=> @p0 AND DATE(`Fecha_inicio`) = DATE(@p1)) AS `r` USING (`Id`) SET `Prioridad` = `n`", fkCentro, fecha);
        }

        public List<VentasInforme> VentasInforme_GetByMes(int month)
        {
            throw new NotImplementedException();
        }
    }
}

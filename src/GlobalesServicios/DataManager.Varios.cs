using System;
using System.Collections.Generic;
using System.Linq;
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
            return ObjGlobal.Intenta(() =>
            {
                var datos = db;
                var documentos = DATISA_GetDocumentosAIntegrar(dto).Where(d => dto.Documentos.Any(e => e.Documento == d.Documento && e.Serie == d.Serie && e.Numero == d.Numero)).ToList();
                datos.EnTransaccion(() => documentos.ForEach(d => datos.Ejecuta(string.Format("UPDATE `{0}` SET `Fecha_integracion` = NOW() WHERE `Serie` = @p0 AND `Numero` = @p1", d.Documento), d.Serie, d.Numero)));
                return documentos;
            });
        }

        /// <summary>
        /// Las facturas sin integrar de las fechas, con las cuentas de su debe y haber: la persona y ventas o compras.
        /// </summary>
        public List<DATISADocumentoIntegrar> DATISA_GetDocumentosAIntegrar(IntegracionDatisaDTO dto)
        {
            const string sql = "SELECT '{0}' AS `Documento`, c.`Serie`, c.`Numero`, c.`Fecha`, c.`Fk_persona`, SUM(l.`Importe`) AS `Importe`, {1} AS `CuentaDebe`, {2} AS `CuentaHaber` "
                + "FROM `{0}` c JOIN `{0}_lineas` l USING (`Serie`, `Numero`) WHERE c.`Fecha_integracion` IS NULL AND c.`Fecha` BETWEEN @p0 AND @p1 GROUP BY c.`Serie`, c.`Numero`";
            return db.Consulta<DATISADocumentoIntegrar>(string.Format(sql, "Facturas_venta", "c.`Fk_persona`", "@p2") + " UNION ALL " + string.Format(sql, "Fac_compra", "@p3", "c.`Fk_persona`") + " ORDER BY 4, 1, 2, 3",
                dto.FechaDesde, dto.FechaHasta, dto.CuentaVentas, dto.CuentaCompras);
        }

        /// <summary>
        /// Por cliente, sus facturas de los últimos meses, la última y los días de media entre dos.
        /// </summary>
        public List<PeriodicidadClientes> Estadisticas_GetPeriodicidadClientes(int meses)
        {
            return db.Consulta<PeriodicidadClientes>("SELECT `Fk_persona` AS `Persona`, COUNT(*) AS `Facturas`, MAX(`Fecha`) AS `Ultima`, DATEDIFF(MAX(`Fecha`), MIN(`Fecha`)) / NULLIF(COUNT(*) - 1, 0) AS `Dias` " +
                "FROM `Facturas_venta` WHERE `Fecha` >= DATE_SUB(CURDATE(), INTERVAL @p0 MONTH) GROUP BY `Fk_persona` ORDER BY `Fk_persona`", meses);
        }

        /// <summary>
        /// Si algo usa ese código de reparto de los asientos.
        /// </summary>
        public bool HasAsientoReferences(short codigoReparto)
        {
            return !ValidaObjetoBorrarGlobal(TipoObjeto.Asientos_codigos_reparto, new ObjGlobal(codigoReparto)).Estado;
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

        /// <summary>
        /// Prioridades 1, 2, 3... a las órdenes del centro y día: primero las que ya tenían, después por número.
        /// </summary>
        public void OP_Ordena_Prioridades_Dia(int? fkCentro, DateTime fecha)
        {
            db.Ejecuta("UPDATE `Op` JOIN (SELECT `Id`, ROW_NUMBER() OVER (ORDER BY `Prioridad` IS NULL, `Prioridad`, `Numero`) AS `n` FROM `Op` WHERE `Fk_centro` <=> @p0 AND DATE(`Fecha_inicio`) = DATE(@p1)) AS `r` USING (`Id`) SET `Prioridad` = `n`", fkCentro, fecha);
        }

        /// <summary>
        /// Lo facturado de cada artículo en ese mes de cada año.
        /// </summary>
        public List<VentasInforme> VentasInforme_GetByMes(int month)
        {
            return db.Consulta<VentasInforme>("SELECT YEAR(`Fecha`) AS `Año`, `Articulo`, SUM(`Cantidad`) AS `Cantidad`, SUM(`Importe`) AS `Importe` FROM `V_LineasDocumento` " +
                "WHERE `Documento` = @p0 AND MONTH(`Fecha`) = @p1 GROUP BY YEAR(`Fecha`), `Articulo` ORDER BY 1, 2", "Facturas_venta", month);
        }
    }
}

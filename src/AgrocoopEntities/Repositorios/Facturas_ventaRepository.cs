/*
 * Sales invoices: loads one with its includes and builds listings from invoice lines. It also
 * reports the state of each sales or purchase document in a filter, groups invoice lines for
 * electronic invoicing and for client-article sales, and saves invoices together with the patterns
 * whose dates move forward. The grouped reads go through Agrupa, which restricts the
 * `V_LineasDocumento` view to sales invoices before grouping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Facturas_ventaRepository : RepositorioDocumento<Facturas_venta>
    {
        public Facturas_ventaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            return ListadoLineas("FacturasVenta", "Facturas_venta", new[] { condicion });
        }

        public Facturas_venta Facturas_venta_GetByIdOnlyTablasFactura(string Serie, long Numero)
        {
            // Same call as GetByIdIncludeLineas, so both return the same data.
            return GetByIdIncludes(Serie, Numero);
        }

        public DataSet Facturas_venta_GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            return ListadoLineas("FacturasListadoDiario", "Facturas_venta", condiciones);
        }

        public DataSet Facturas_venta_GetDatasetDiarioAnalitico(List<FacturacionCondicion> condiciones)
        {
            return ListadoLineas("FacturasListadoDiarioAnalitico", "Facturas_venta", condiciones, PorArticulo);
        }

        public DataSet Facturas_venta_GetDatasetFacturas(List<FacturacionCondicion> condiciones)
        {
            return ListadoLineas("FacturasListado", "Facturas_venta", condiciones, PorDocumento);
        }

        public List<DocumentosEstado> Facturas_venta_GetDocumentosEstados(string cliente, string serie, string articulo, int? centro, decimal numeroDesde, decimal numeroHasta, DateTime fechaDesde, DateTime fechaHasta, bool isVenta, bool presupuestos, bool pedidos, bool albaranes, bool abonos, bool contratos, bool hojasCarga)
        {
            var clase = isVenta ? "_venta" : "_compra";
            // Each chosen flag becomes a table name such as "Pres_venta" or "Alb_compra";
            // hojasCarga is handled separately and applies only to sales.
            var tipos = new[] { presupuestos ? "Pres" : null, pedidos ? "Ped" : null, albaranes ? "Alb" : null, contratos ? "Contratos" : null }.Where(t => t != null).Select(t => t + clase).ToList();
            // Parameters @p0 to @p8 are fixed and the table names follow from @p9, which is why
            // Entities.In gets 9 as its third argument. The load-sheet branch adds each sheet's
            // delivery-note lines under the sheet's series and number, and WHERE @p8 leaves it
            // empty unless isVenta and hojasCarga are both set. An empty cliente or serie and a
            // null centro match everything, and the number and date ranges are inclusive. Estado
            // is 0 when the line states sum to 0, 2 when they sum to the line count, and 1
            // otherwise: lines at 1, 1 and 0 sum to 2, below 3, so 1. An article filter keeps
            // whole documents that have at least one line of it, and all their lines still count
            // toward Estado.
            return db.Consulta<DocumentosEstado>("SELECT `Documento`, `Serie`, `Numero`, MIN(`Fecha`) AS `Fecha`, MIN(`Persona`) AS `Persona`, CASE SUM(`Estado`) WHEN 0 THEN 0 WHEN COUNT(*) THEN 2 ELSE 1 END AS `Estado` " +
                "FROM (SELECT `Documento`, `Serie`, `Numero`, `Fecha`, `Persona`, `Centro`, `Articulo`, `Estado` FROM (" + V_LineasDocumento.ConEstado + ") AS v WHERE " + Entities.In("Documento", tipos.Count, 9) +
                " UNION ALL SELECT 'Hoja_carga_cabecera', h.`Serie`, h.`Numero`, h.`Fecha`, v.`Persona`, v.`Centro`, v.`Articulo`, v.`Estado` FROM `Hoja_carga_cabecera` h " +
                "JOIN `Alb_venta` a ON a.`Serie_hoja_carga` = h.`Serie` AND a.`Numero_hoja_carga` = h.`Numero` JOIN (" + V_LineasDocumento.ConEstado + ") AS v ON v.`Documento` = 'Alb_venta' AND v.`Serie` = a.`Serie` AND v.`Numero` = a.`Numero` WHERE @p8) AS d " +
                "WHERE IFNULL(@p0, '') IN ('', `Persona`) AND IFNULL(@p1, '') IN ('', `Serie`) AND (@p3 IS NULL OR `Centro` = @p3) AND `Numero` BETWEEN @p4 AND @p5 AND `Fecha` BETWEEN @p6 AND @p7 " +
                "GROUP BY `Documento`, `Serie`, `Numero` HAVING IFNULL(@p2, '') = '' OR SUM(`Articulo` = @p2) > 0",
                new object[] { cliente, serie, articulo, centro, numeroDesde, numeroHasta, fechaDesde, fechaHasta, isVenta && hojasCarga }.Concat(tipos).ToArray());
        }

        public IEnumerable<DocumentacionElectronicaInfo> Facturas_venta_GetFacturacionElectronicaInformacion(IEnumerable<FacturacionCondicion> ListCondiciones)
        {
            // One row per invoice by series and number, with the total amount, the earliest date
            // and the smallest person code.
            return Agrupa<DocumentacionElectronicaInfo>("`Serie`, `Numero`, MIN(`Fecha`) AS `Fecha`, MIN(`Persona`) AS `Persona`, SUM(`Importe`) AS `Importe`", "`Serie`, `Numero`", ListCondiciones);
        }

        public List<VentasClienteArticulo> Facturas_venta_GetVentasClienteArticulo(FacturacionCondicion condicion)
        {
            // One row per client and article with the total quantity and amount, from a single
            // condition.
            return Agrupa<VentasClienteArticulo>("`Persona`, `Articulo`, SUM(`Cantidad`) AS `Cantidad`, SUM(`Importe`) AS `Importe`", "`Persona`, `Articulo`", new[] { condicion });
        }

        public ClsEstado<List<long>> Facturas_venta_UpdateAll(List<Facturas_venta> listFacturas, List<long> codigosPatrones)
        {
            // A null code list loads no patterns.
            var patrones = db.ListaEn<Patron>("Codigo", codigosPatrones ?? new List<long>());
            foreach (var patron in patrones)
            {
                // Each pattern's date moves forward by Periodicidad months; AddMonths clamps to
                // the month's end, so 31 January plus 1 gives the last day of February.
                patron.Fecha = patron.Fecha.AddMonths(patron.Periodicidad);
                patron.ChangeTracker.State = ObjectState.Modified;
            }
            // Invoices and patterns are saved in one GuardaTodo call, and the invoice numbers are
            // its result value.
            return GuardaTodo(listFacturas.Cast<Entidad>().Concat(patrones), listFacturas.Select(f => f.Numero).ToList());
        }

        public Facturas_venta GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }

        public DataSet GetDataSetAbcVentas(ObjGlobal obj)
        {
            // The same ListadoCastellon report as for purchases, over sales invoices, with
            // conditions deserialized from the ObjGlobal.
            return ListadoLineas("ListadoCastellon", "Facturas_venta", obj.DeSerializa<List<FacturacionCondicion>>(), PorPersona);
        }

        /// <summary>
        /// Las líneas de las facturas que cumplen las condiciones, agrupadas.
        /// </summary>
        private List<R> Agrupa<R>(string columnas, string grupo, IEnumerable<Condicion> condiciones)
        {
            // "Facturas_venta" is @p0. The list is handed to Filtra before it becomes the
            // parameter array, so any values Filtra adds come after it.
            var valores = new List<object> { "Facturas_venta" };
            var lineas = Entities.Filtra("SELECT * FROM `V_LineasDocumento` WHERE `Documento` = @p0", condiciones, valores);
            // The filtered query becomes a subquery, grouped by the given columns.
            return db.Consulta<R>(string.Format("SELECT {0} FROM ({1}) AS v GROUP BY {2}", columnas, lineas, grupo), valores.ToArray());
        }
    }
}

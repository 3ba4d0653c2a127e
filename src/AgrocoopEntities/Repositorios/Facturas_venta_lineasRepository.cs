/*
 * Answers sales-invoice line queries: a per-customer article statistic built from the sales
 * invoice repository's per-article totals, and the lines of one invoice looked up by series and
 * number.
 */
using System.Collections.Generic;
using System.Linq;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Facturas_venta_lineasRepository : Repositorio<Facturas_venta_lineas>
    {
        public Facturas_venta_lineasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Dictionary<string, decimal?> Facturas_venta_GetArticulosEstadisticaByCliente(string cliente)
        {
            // Rows without an article are dropped because ToDictionary rejects null keys; an
            // article appearing twice would make it throw.
            return new Facturas_ventaRepository(db, Variables).Facturas_venta_GetVentasClienteArticulo(new FacturacionCondicion { Campo = "Persona", Valor = cliente }).Where(v => v.Articulo != null).ToDictionary(v => v.Articulo, v => (decimal?)v.Cantidad);
        }

        public List<Facturas_venta_lineas> Facturas_venta_lineas_GetByFactura(string Serie, long Numero)
        {
            return GetBySerieNumero(Serie, Numero);
        }
    }
}

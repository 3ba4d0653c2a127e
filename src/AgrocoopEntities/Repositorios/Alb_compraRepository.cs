/*
 * Gives access to purchase delivery notes (Alb_compra) through the base repositories: by key with
 * all child tables, by series, date range and person, and as line reports in which "Alb_compra" is
 * the document value @p0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Alb_compraRepository : RepositorioDocumento<Alb_compra>
    {
        public Alb_compraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Dictionary<string, List<Alb_compra>> Alb_compra_GetAllBySerieFechaClientes(List<string> series, DateTime desde, DateTime hasta, List<string> ListClientes)
        {
            // Dates come first in the parameter array, so @p0 and @p1 are desde and hasta. Each
            // albarán carries its child tables, and a person with no albaranes has no key in the
            // dictionary.
            return GetBySeriesPersonas(series, ListClientes, "`Fecha` BETWEEN @p0 AND @p1", desde, hasta).GroupBy(a => a.Fk_persona).ToDictionary(g => g.Key, g => g.ToList());
        }

        public Alb_compra Alb_compra_GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }

        public DataSet Alb_compra_GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            return ListadoLineas("AlbCompraConsultaDiario", "Alb_compra", condiciones);
        }

        public List<Alb_compra_lineas> Alb_compra_lineas_GetByIds(List<Guid> listIds)
        {
            // Lines are looked up by their own Id column rather than through the key of
            // Alb_compra.
            return db.ListaEn<Alb_compra_lineas>("Id", listIds);
        }

        public DataSet GetDataSetConsultaAlbCompra(List<FacturacionCondicion> condiciones)
        {
            // Unlike the daily listing above, this one sums Cantidad and Importe per document.
            return ListadoLineas("AlbCompraConsulta", "Alb_compra", condiciones, PorDocumento);
        }

        public DataSet GetDatasetActaMuestras(List<SerieNumero> seriesNumeros)
        {
            return ActaMuestras("ActaMuestrasComprasAlbaranes", seriesNumeros, "Alb_compra");
        }
    }
}

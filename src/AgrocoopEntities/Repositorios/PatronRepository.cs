/*
 * Pages through Patron rows with their children and selects the patterns due to be invoiced for
 * given series and clients.
 */
using System;
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class PatronRepository : Repositorio<Patron>
    {
        public PatronRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public int GetWNumPagesIncludeLineas(string sqlWhere, string sqlAnd)
        {
            // The page count uses the same two WHERE fragments, combined by Entities.Where, as the
            // page query.
            return db.NumPaginas(typeof(Patron), Entities.Where(sqlWhere, sqlAnd));
        }

        public List<Patron> GetWPagIncludeLineas(ushort nPag, string sqlWhere, string sqlAnd)
        {
            // Fetches the page through GetWPagIncludes, which loads the children.
            return GetWPagIncludes(nPag, sqlWhere, sqlAnd);
        }

        public List<Patron> Patron_GetPatronesAFacturar(List<string> SeriesOrigen, List<string> clientes, DateTime fechaFacturacion)
        {
            // Only patterns dated on or before fechaFacturacion are returned.
            return GetBySeriesPersonas(SeriesOrigen, clientes, "`Fecha` <= @p0", fechaFacturacion);
        }
    }
}

/*
 * Reads and rewrites a representative's client visits by month and reports visit counts per client
 * over a date range. The Mes filter is shared by the month read and the month rewrite, so both
 * always cover the same rows. The coverage check looks at visits of any date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Representante_visitaRepository : Repositorio<Representante_visita>
    {
        public Representante_visitaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Parameters run in order: representative, year, month.
        /// </summary>
        private const string Mes = "`Fk_representante` = @p0 AND YEAR(`Fecha`) = @p1 AND MONTH(`Fecha`) = @p2";

        public bool Representante_visita_CheckAgentVisitsAllClients(string representante, IEnumerable<string> listCodigosPersona)
        {
            // True when every listed client has at least one visit by the representative on any
            // date; an empty list gives true.
            return !listCodigosPersona.Except(db.Lista<Representante_visita>("`Fk_representante` = @p0", representante).Select(v => v.Fk_persona)).Any();
        }

        public List<Representante_visita> Representante_visita_GetVisitasByIdRepresentante(string idRepresentante, int year, int month)
        {
            return db.Lista<Representante_visita>(Mes + " ORDER BY `Fecha`", idRepresentante, year, month);
        }

        public List<RepresentanteVisitasClienteService> Representante_visita_GetVisitasReportRepresentantesByFechas(List<string> listRepresentantes, DateTime fechaDesde, DateTime fechaHasta)
        {
            // The dates take @p0 and @p1, and representatives start at @p2. The LEFT JOIN keeps
            // visits whose person is not in V_Personas, and the date range includes both ends.
            return db.Consulta<RepresentanteVisitasClienteService>("SELECT v.`Fk_representante`, `Fk_persona`, p.`Descripcion` AS `Persona`, COUNT(*) AS `Visitas` FROM `Representante_visita` v "
                + "LEFT JOIN `V_Personas` p ON p.`Codigo` = `Fk_persona` WHERE DATE(`Fecha`) BETWEEN @p0 AND @p1 AND " + Entities.In("v.Fk_representante", listRepresentantes.Count, 2)
                + " GROUP BY v.`Fk_representante`, `Fk_persona`, p.`Descripcion` ORDER BY 1, 2", new object[] { fechaDesde, fechaHasta }.Concat(listRepresentantes).ToArray());
        }

        /// <summary>
        /// Las visitas de ese mes pasan a ser las de la lista.
        /// </summary>
        public ClsEstado<Representante_visita> Representante_visita_UpdateAll(string representante, int year, int month, IList<Representante_visita> listVisitas)
        {
            // Passes the Mes filter and its values to Reemplaza together with the new list.
            return Reemplaza(Mes, new object[] { representante, year, month }, listVisitas, v =>
            {
                // Each saved visit gets a new Id and is forced onto this representative, whatever
                // it carried before.
                v.Id = Guid.NewGuid();
                v.Fk_representante = representante;
            });
        }
    }
}

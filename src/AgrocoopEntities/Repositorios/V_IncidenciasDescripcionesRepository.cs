/*
 * Reads incidencias from the V_IncidenciasDescripciones view: a filtered dataset for
 * CalidadIncidencias, a paged list between dates, its page count, and the rows of one Tipo across
 * a set of Proyecto values. The paged list and its count both wrap the Fechas query, so they apply
 * the same dates, user and NumRegistros cap.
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
    public class V_IncidenciasDescripcionesRepository : Repositorio
    {
        public V_IncidenciasDescripcionesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            return Listado("CalidadIncidencias", "SELECT * FROM `V_IncidenciasDescripciones`", new[] { condicion });
        }

        /// <summary>
        /// Las NumRegistros incidencias más recientes del usuario entre esas fechas; sin un valor, sin su filtro.
        /// </summary>
        private const string Fechas = "SELECT * FROM `V_IncidenciasDescripciones` WHERE (@p0 IS NULL OR DATE(`Fecha`) >= @p0) AND (@p1 IS NULL OR DATE(`Fecha`) <= @p1) "
            + "AND (@p3 IS NULL OR `Usuario` = @p3) ORDER BY `Fecha` DESC LIMIT @p2";

        public List<V_IncidenciasDescripciones> GetFechasPag(ushort nPag, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros, int? Usuario)
        {
            // The inner query keeps the newest NumRegistros rows, with long.MaxValue standing in
            // for no cap; the outer one slices page nPag counted from zero, so nPag 2 skips 2 *
            // RegistrosPagina rows. The values fill @p0 to @p3 in argument order.
            return db.Consulta<V_IncidenciasDescripciones>(string.Format("SELECT * FROM ({0}) t ORDER BY `Fecha` DESC LIMIT {1} OFFSET {2}", Fechas, Entities.RegistrosPagina, nPag * Entities.RegistrosPagina),
                DesdeFecha, HastaFecha, NumRegistros ?? long.MaxValue, Usuario);
        }

        public int GetFechasTopPages(DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros, int? Usuario)
        {
            // Counts the same rows the paged list walks and hands that count to Entities.Paginas.
            return Entities.Paginas(db.Escalar("SELECT COUNT(*) FROM (" + Fechas + ") t", DesdeFecha, HastaFecha, NumRegistros ?? long.MaxValue, Usuario));
        }

        public List<V_IncidenciaControl> V_IncidenciasDescripciones_GetIncidenciasControl(List<string> Proyectos, string TipoIncidencia)
        {
            // TipoIncidencia takes @p0 and comes first in the argument array, which is why
            // Entities.In is given 1 for the Proyecto parameters that follow.
            return db.Consulta<V_IncidenciaControl>("SELECT * FROM `V_IncidenciasDescripciones` WHERE `Tipo` = @p0 AND " + Entities.In("Proyecto", Proyectos.Count, 1) + " ORDER BY `Fecha`",
                new object[] { TipoIncidencia }.Concat(Proyectos).ToArray());
        }
    }
}

/*
 * Loads and replaces one user's Usuario_incidencia rows, which keep two kinds of entry in one
 * table: rows with a Fk_persona and rows without one. The reader splits them into two lists, and
 * the writer merges both lists back into one sequence and hands it to the base Reemplaza under the
 * same `Usuario` condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Usuario_incidenciaRepository : Repositorio<Usuario_incidencia>
    {
        public Usuario_incidenciaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Las personas son las filas con Fk_persona; los tipos, las demás.
        /// </summary>
        public void Usuario_incidencia_GetByUsuario(string usuario, out List<Usuario_incidencia> incidencias, out List<string> personas)
        {
            var filas = db.Lista<Usuario_incidencia>("`Usuario` = @p0", usuario);
            incidencias = filas.Where(f => f.Fk_persona == null).ToList();
            personas = filas.Where(f => f.Fk_persona != null).Select(f => f.Fk_persona).ToList();
        }

        public ClsEstado<Usuario_incidencia> Usuario_incidencia_Update(string usuario, List<Usuario_incidencia> tipoIncidencias, List<string> listPersonas)
        {
            // Each person code becomes a new row with only Fk_persona set; the lambda then gives
            // the row it receives a new Guid Id and the user, so any Id the caller sent is
            // overwritten.
            return Reemplaza("`Usuario` = @p0", new object[] { usuario }, tipoIncidencias.Concat(listPersonas.Select(p => new Usuario_incidencia { Fk_persona = p })), f =>
            {
                f.Id = Guid.NewGuid();
                f.Usuario = usuario;
            });
        }
    }
}

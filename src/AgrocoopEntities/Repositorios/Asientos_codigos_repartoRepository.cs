/*
 * Looks up the distribution code linked to a person or to a project; both public methods share one
 * query that differs only in the filtered column.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Asientos_codigos_repartoRepository : Repositorio<Asientos_codigos_reparto>
    {
        public Asientos_codigos_repartoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public short? Asientos_codigos_reparto_GetByPersona(string codigoPersona)
        {
            return Codigo("Fk_persona", codigoPersona);
        }

        public short? Asientos_codigos_reparto_GetByProyecto(string codigoProyecto)
        {
            return Codigo("Fk_proyecto", codigoProyecto);
        }

        private short? Codigo(string columna, string valor)
        {
            // The column name is written into the SQL text, while the value goes as @p0; LIMIT 1
            // keeps a single Codigo, and the (short?) cast unboxes, so the scalar must be null or
            // a boxed short.
            return (short?)db.Escalar("SELECT `Codigo` FROM `Asientos_codigos_reparto` WHERE `" + columna + "` = @p0 LIMIT 1", valor);
        }
    }
}

/*
 * Checks for duplicate links between an own concept and a bank concept.
 */
using System;
using System.Linq;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Relacion_Conceptos_propios_bancoRepository : Repositorio<Relacion_Conceptos_propios_banco>
    {
        public Relacion_Conceptos_propios_bancoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool ExistsRelacion(long Id, string fkEntidad, short fkConcepto, string idConceptoBanco)
        {
            // Excluding the given Id lets an existing relation be saved without matching itself; a
            // new one can pass an Id that no row uses.
            return db.Lista<Relacion_Conceptos_propios_banco>("`Id` <> @p0 AND `Fk_entidad` = @p1 AND `Fk_concepto` = @p2 AND `Id_concepto_banco` = @p3", Id, fkEntidad, fkConcepto, idConceptoBanco).Any();
        }
    }
}

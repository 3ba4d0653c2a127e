/*
 * Handles language rows using only the generic Repositorio base operations.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class IdiomaRepository : Repositorio<Idioma>
    {
        public IdiomaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

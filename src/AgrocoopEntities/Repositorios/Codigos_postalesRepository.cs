/*
 * Repository for Codigos_postales that only passes the context and variables to the generic
 * Repositorio.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Codigos_postalesRepository : Repositorio<Codigos_postales>
    {
        public Codigos_postalesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

/*
 * Repository for Denom_origen that only passes the context and variables to the generic
 * Repositorio.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Denom_origenRepository : Repositorio<Denom_origen>
    {
        public Denom_origenRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

/*
 * Repository for Cat_fitosanitarios that only passes the context and variables to the generic
 * Repositorio.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Cat_fitosanitariosRepository : Repositorio<Cat_fitosanitarios>
    {
        public Cat_fitosanitariosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

/*
 * Repository for Divisa that passes the context and variables to the generic Repositorio.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class DivisaRepository : Repositorio<Divisa>
    {
        public DivisaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

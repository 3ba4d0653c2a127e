/*
 * Repository for Documentacion_tipos that only passes the context and variables to the generic
 * Repositorio.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Documentacion_tiposRepository : Repositorio<Documentacion_tipos>
    {
        public Documentacion_tiposRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

/*
 * Repository over Unidade entities that adds nothing to the generic base.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class UnidadeRepository : Repositorio<Unidade>
    {
        public UnidadeRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

/*
 * Plain repository for Alb_compra_previo, with only the inherited lookups.
 */
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Alb_compra_previoRepository : Repositorio<Alb_compra_previo>
    {
        public Alb_compra_previoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

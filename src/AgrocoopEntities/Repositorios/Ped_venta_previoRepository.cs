/*
 * Gives Ped_venta_previo only the behaviour inherited from Repositorio.
 */
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Ped_venta_previoRepository : Repositorio<Ped_venta_previo>
    {
        public Ped_venta_previoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

/*
 * Saves a cash closing together with its cash movements in one GuardaTodo call.
 */
using System.Collections.Generic;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Cierres_cajaRepository : Repositorio<Cierres_caja>
    {
        public Cierres_cajaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public ClsEstado<Cierres_caja> Cierres_caja_UpdateAll(Cierres_caja obj)
        {
            // A null movement list is treated as empty.
            foreach (var movimiento in obj.Movimientos_caja ?? new List<Movimientos_caja>())
            {
                // Unchanged movements are forced to Modified so they go into the save with the
                // header; movements in any other state keep that state.
                if (movimiento.ChangeTracker.State == ObjectState.Unchanged)
                {
                    movimiento.ChangeTracker.State = ObjectState.Modified;
                }
            }
            return GuardaTodo(new[] { obj }, obj);
        }
    }
}

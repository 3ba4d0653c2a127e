using System;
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
            throw new NotImplementedException();
        }
    }
}

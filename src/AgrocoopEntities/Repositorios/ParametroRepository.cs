using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ParametroRepository : Repositorio<Parametro>
    {
        public ParametroRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool UpdateFechaIfHasToPrintAutomatico()
        {
            throw new NotImplementedException();
        }
    }
}

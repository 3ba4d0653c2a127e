using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Denom_origen_sellosRepository : Repositorio<Denom_origen_sellos>
    {
        public Denom_origen_sellosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public short GetCodigoDoByCodigoRvc(string codigoRvc)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ProductoreRepository : Repositorio<Productore>
    {
        public ProductoreRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Productore GetByIdExterno(int idFinca, string tipoSeccion, string codigoExterno)
        {
            throw new NotImplementedException();
        }
    }
}

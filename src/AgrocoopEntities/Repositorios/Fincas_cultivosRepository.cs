using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Fincas_cultivosRepository : Repositorio<Fincas_cultivos>
    {
        public Fincas_cultivosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Fincas_cultivos GetByIDFincaArticuloDesdeFecha(int idFinca, string articulo, DateTime desdefecha)
        {
            throw new NotImplementedException();
        }

        public Fincas_cultivos GetByIdFincaParcela(int idFinca, int idParcela)
        {
            throw new NotImplementedException();
        }
    }
}

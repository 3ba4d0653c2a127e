using System;
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Ped_venta_previoRepository : Repositorio<Ped_venta_previo>
    {
        public Ped_venta_previoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<Ped_venta_previo> GetWPagIncludes(ushort nPag, string sqlWhere, string sqlAnd)
        {
            throw new NotImplementedException();
        }
    }
}

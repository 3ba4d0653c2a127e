using System;
using System.Collections.Generic;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class AlmaceneRepository : Repositorio<Almacene>
    {
        public AlmaceneRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<AlmacenCantidades> Almacenes_GetCandidadesByCodigos(List<string> codigosAlmacen)
        {
            throw new NotImplementedException();
        }
    }
}

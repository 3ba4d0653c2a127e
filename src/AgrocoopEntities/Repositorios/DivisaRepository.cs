using System;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class DivisaRepository : Repositorio<Divisa>
    {
        public DivisaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

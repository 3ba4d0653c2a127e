using System;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class UnidadeRepository : Repositorio<Unidade>
    {
        public UnidadeRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

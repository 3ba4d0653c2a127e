using System;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class CopageRepository : Repositorio
    {
        public CopageRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetByCondiciones(Condicion condicion)
        {
            throw new NotImplementedException();
        }
    }
}

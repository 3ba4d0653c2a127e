using System;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_PrevisionesLineasRepository : Repositorio
    {
        public V_PrevisionesLineasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetPrevisionesVentaLineasByCondiciones(Condicion condicion)
        {
            throw new NotImplementedException();
        }
    }
}

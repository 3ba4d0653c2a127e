using System;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_Declaracio_resum_collitaRepository : Repositorio
    {
        public V_Declaracio_resum_collitaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetES()
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetHistoricoFincas()
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetResum(Condicion condiciones)
        {
            throw new NotImplementedException();
        }
    }
}

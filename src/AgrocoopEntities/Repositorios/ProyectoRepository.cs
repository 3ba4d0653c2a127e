using System;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ProyectoRepository : Repositorio
    {
        public ProyectoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetFichaActivos(ProyectosCondicion condiciones)
        {
            throw new NotImplementedException();
        }
    }
}

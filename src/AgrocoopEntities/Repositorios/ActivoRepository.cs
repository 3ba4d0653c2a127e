using System;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ActivoRepository : Repositorio<Activo>
    {
        public ActivoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Activo GetByIdIncludeDefault(string codigo)
        {
            return GetByIdIncludes(codigo);
        }

        public DataSet GetDataSetExtracto(ActivosCondicion condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetFichaActivos(ActivosCondicion condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetInventario(ActivosCondicion condiciones)
        {
            throw new NotImplementedException();
        }
    }
}

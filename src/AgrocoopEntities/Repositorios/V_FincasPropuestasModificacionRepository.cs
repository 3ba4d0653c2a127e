using System;
using System.Data;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_FincasPropuestasModificacionRepository : Repositorio
    {
        public V_FincasPropuestasModificacionRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetPropuestas()
        {
            throw new NotImplementedException();
        }
    }
}

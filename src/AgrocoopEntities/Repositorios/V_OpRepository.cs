/*
 * Supplies the CalidadOp dataset: every column of the V_Op view, narrowed by one Condicion through
 * the base Listado.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_OpRepository : Repositorio
    {
        public V_OpRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            return Listado("CalidadOp", "SELECT * FROM `V_Op`", new[] { condicion });
        }
    }
}

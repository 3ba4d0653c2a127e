/*
 * Returns the PropuestasModificacionCenso dataset: the whole V_FincasPropuestasModificacion view,
 * with no Condicion passed to the base Listado.
 */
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
            return Listado("PropuestasModificacionCenso", "SELECT * FROM `V_FincasPropuestasModificacion`", null);
        }
    }
}

/*
 * Supplies the ImportarDeclaracion dataset: every column of V_DeclaracionCosechaPrimera, narrowed
 * by one Condicion through the base Listado.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_DeclaracionCosechaPrimeraRepository : Repositorio
    {
        public V_DeclaracionCosechaPrimeraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetDeclaraciones(Condicion condiciones)
        {
            return Listado("ImportarDeclaracion", "SELECT * FROM `V_DeclaracionCosechaPrimera`", new[] { condiciones });
        }
    }
}

/*
 * Feeds the CalidadAlbLiqLin listing from every column of the
 * V_AlbLiqLinParametrosFijosSociosColumnas view, narrowed by one Condicion handed to the base
 * Listado.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_AlbLiqLinParametrosFijosSociosColumnasRepository : Repositorio
    {
        public V_AlbLiqLinParametrosFijosSociosColumnasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            return Listado("CalidadAlbLiqLin", "SELECT * FROM `V_AlbLiqLinParametrosFijosSociosColumnas`", new[] { condicion });
        }
    }
}

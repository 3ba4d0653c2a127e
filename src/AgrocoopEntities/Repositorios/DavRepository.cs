/*
 * Builds the data set for the report named FichasdDistribucionars from the ConNombres query on the
 * `Dav` table and one condition.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class DavRepository : Repositorio
    {
        public DavRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetFichaDavs(Condicion condiciones)
        {
            return Listado("FichasdDistribucionars", ConNombres("`Dav`"), new[] { condiciones });
        }
    }
}

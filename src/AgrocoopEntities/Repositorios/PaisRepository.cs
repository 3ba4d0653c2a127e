/*
 * Supplies the whole Pais table as the dataset for the GeneralPaises listing.
 */
using System.Data;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class PaisRepository : Repositorio
    {
        public PaisRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataset()
        {
            return Listado("GeneralPaises", "SELECT * FROM `Pais`", null);
        }
    }
}

/*
 * Exposes the Ps_calidad rows as the DatasetLcc listing.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Ps_calidadRepository : Repositorio
    {
        public Ps_calidadRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetPsCalidad(Condicion condicion)
        {
            // Applies the single given condition.
            return Listado("DatasetLcc", ConNombres("`Ps_calidad`"), new[] { condicion });
        }
    }
}

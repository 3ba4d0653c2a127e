/*
 * Builds the Copage report data set from the query ConNombres makes for the `Copage` table, with
 * one condition wrapped in an array.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class CopageRepository : Repositorio
    {
        public CopageRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetByCondiciones(Condicion condicion)
        {
            return Listado("Copage", ConNombres("`Copage`"), new[] { condicion });
        }
    }
}

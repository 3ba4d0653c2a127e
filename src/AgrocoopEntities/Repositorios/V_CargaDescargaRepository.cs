/*
 * Builds the ActaMuestrasCds dataset through the base ActaMuestras, pointed at the V_CargaDescarga
 * view for the given serie and numero pairs.
 */
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_CargaDescargaRepository : Repositorio
    {
        public V_CargaDescargaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetActaMuestras(List<SerieNumero> seriesNumeros)
        {
            return ActaMuestras("ActaMuestrasCds", seriesNumeros, null, "`V_CargaDescarga`");
        }
    }
}

/*
 * Builds the sales-contract lines report data set by passing the report name, the
 * `Contratos_venta` table and one condition, wrapped in an array, to ListadoLineas.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ContratosVentaLineaRepository : Repositorio
    {
        public ContratosVentaLineaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            return ListadoLineas("ContratosVentaLineas", "Contratos_venta", new[] { condicion });
        }
    }
}

/*
 * Builds the purchase-contract lines report data set by passing the report name, the
 * `Contratos_compra` table and one condition, wrapped in an array, to ListadoLineas.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ContratosCompraLineaRepository : Repositorio
    {
        public ContratosCompraLineaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            return ListadoLineas("ContratosCompraLineas", "Contratos_compra", new[] { condicion });
        }
    }
}

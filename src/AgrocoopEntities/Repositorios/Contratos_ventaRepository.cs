/*
 * Sales contracts: loads one with its includes by series and number, and builds the daily listing
 * from contract lines.
 */
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Contratos_ventaRepository : Repositorio<Contratos_venta>
    {
        public Contratos_ventaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            // The whole condition list goes to ListadoLineas unchanged, over the `Contratos_venta`
            // table, with no fourth argument.
            return ListadoLineas("FacturasContratosVentaListadoDiario", "Contratos_venta", condiciones);
        }

        public Contratos_venta Contratos_venta_GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }
    }
}

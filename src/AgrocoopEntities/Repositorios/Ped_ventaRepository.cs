/*
 * Reads sales orders with their lines and builds the sales order query, daily listing and sample
 * record datasets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Ped_ventaRepository : RepositorioDocumento<Ped_venta>
    {
        public Ped_ventaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetConsultaPedVenta(List<FacturacionCondicion> condiciones)
        {
            // The query listing passes PorDocumento, while the daily listing below does not, so
            // the two datasets are grouped differently.
            return ListadoLineas("PedVentaConsulta", "Ped_venta", condiciones, PorDocumento);
        }

        public Ped_venta Ped_venta_GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }

        public List<Ped_venta_lineas> Ped_venta_lineas_GetByIds(List<Guid> listIds)
        {
            // Fetches the lines whose Id is in the list.
            return db.ListaEn<Ped_venta_lineas>("Id", listIds);
        }

        public DataSet GetDatasetActaMuestras(List<SerieNumero> seriesNumeros)
        {
            // The sample record report reads from Ped_venta under the ActaMuestras listing name.
            return ActaMuestras("ActaMuestras", seriesNumeros, "Ped_venta");
        }

        public DataSet GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            // Builds the daily listing from the same Ped_venta lines without PorDocumento.
            return ListadoLineas("Facturas_PedidosVentaListadoDiario", "Ped_venta", condiciones);
        }
    }
}

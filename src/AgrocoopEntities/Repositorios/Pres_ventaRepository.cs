/*
 * Reads sales quotes with their lines, fetches lines by Id and builds the daily listing dataset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Pres_ventaRepository : RepositorioDocumento<Pres_venta>
    {
        public Pres_ventaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetConsultaDiarioPresVenta(List<FacturacionCondicion> condiciones)
        {
            // The daily listing is built from Pres_venta lines.
            return ListadoLineas("PresVentaDiarioConsulta", "Pres_venta", condiciones);
        }

        public Pres_venta Pres_venta_GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }

        public List<Pres_venta_lineas> Pres_venta_lineas_GetByIds(List<Guid> listIds)
        {
            // Fetches the lines whose Id is in the list.
            return db.ListaEn<Pres_venta_lineas>("Id", listIds);
        }
    }
}

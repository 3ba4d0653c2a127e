/*
 * Reads purchase orders by series and number with their lines, fetches lines by Id and builds the
 * sample record dataset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Ped_compraRepository : RepositorioDocumento<Ped_compra>
    {
        public Ped_compraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Ped_compra Ped_compra_GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }

        public List<Ped_compra_lineas> Ped_compra_lineas_GetByIds(List<Guid> listIds)
        {
            // Fetches the lines whose Id is in the list.
            return db.ListaEn<Ped_compra_lineas>("Id", listIds);
        }

        public DataSet GetDatasetActaMuestras(List<SerieNumero> seriesNumeros)
        {
            // The sample record report reads from Ped_compra under the ActaMuestrasComprasPedidos
            // listing name.
            return ActaMuestras("ActaMuestrasComprasPedidos", seriesNumeros, "Ped_compra");
        }
    }
}

/*
 * Purchase invoices: loads one with its includes and builds the listing, daily, analytic and ABC
 * report data sets from invoice lines through ListadoLineas over `Fac_compra`.
 */
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Fac_compraRepository : RepositorioDocumento<Fac_compra>
    {
        public Fac_compraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Fac_compra Fac_compra_GetByIdOnlyTablasFactura(string Serie, long Numero)
        {
            // Same call as GetByIdIncludeLineas, so both return the same data.
            return GetByIdIncludes(Serie, Numero);
        }

        public DataSet Fac_compra_GetDatasetFacturas(List<FacturacionCondicion> condiciones)
        {
            // PorDocumento, PorArticulo and PorPersona go as the fourth ListadoLineas argument
            // where a report uses them; the daily listing and the condition query pass none.
            return ListadoLineas("FacturasListadoCompra", "Fac_compra", condiciones, PorDocumento);
        }

        public DataSet Facturas_compra_GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            return ListadoLineas("FacturasListadoCompraDiario", "Fac_compra", condiciones);
        }

        public DataSet Facturas_compra_GetDatasetDiarioAnalitico(List<FacturacionCondicion> condiciones)
        {
            return ListadoLineas("FacturasListadoDiarioAnaliticoCompra", "Fac_compra", condiciones, PorArticulo);
        }

        public Fac_compra GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }

        public DataSet GetDataSetAbc(ObjGlobal obj)
        {
            // The conditions arrive serialized in the ObjGlobal and are deserialized into a
            // FacturacionCondicion list first; the report name ListadoCastellon is shared with the
            // sales ABC listing.
            return ListadoLineas("ListadoCastellon", "Fac_compra", obj.DeSerializa<List<FacturacionCondicion>>(), PorPersona);
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            return ListadoLineas("FacturasCompra", "Fac_compra", new[] { condicion });
        }
    }
}

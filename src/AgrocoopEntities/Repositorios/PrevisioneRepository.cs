/*
 * Builds the daily forecast listing for either sales or purchases from V_PrevisionesLineas.
 */
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class PrevisioneRepository : Repositorio
    {
        public PrevisioneRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetConsultaDiarioPrevisiones(List<FacturacionCondicion> condiciones, VentaCompraEnum ventaCompra)
        {
            // The listing name includes the enum value's text, and the same value is passed as @p0
            // to filter Venta_compra.
            return Listado("Previsiones" + ventaCompra + "DiarioConsulta", ConNombres("`V_PrevisionesLineas`") + " WHERE `Venta_compra` = @p0", condiciones, ventaCompra);
        }
    }
}

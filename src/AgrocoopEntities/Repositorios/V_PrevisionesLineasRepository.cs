/*
 * Supplies the PrevisionesVentaLineas dataset from V_PrevisionesLineas, keeping only rows whose
 * Venta_compra equals VentaCompraEnum.Venta (passed as @p0) and narrowing further by one
 * Condicion.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_PrevisionesLineasRepository : Repositorio
    {
        public V_PrevisionesLineasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetPrevisionesVentaLineasByCondiciones(Condicion condicion)
        {
            return Listado("PrevisionesVentaLineas", ConNombres("`V_PrevisionesLineas`") + " WHERE `Venta_compra` = @p0", new[] { condicion }, VentaCompraEnum.Venta);
        }
    }
}

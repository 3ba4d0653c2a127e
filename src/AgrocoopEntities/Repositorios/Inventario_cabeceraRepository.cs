/*
 * Fills each stock-take row's theoretical quantity from the stock at a date, computed by
 * MovimientoRepository.Existencias. It also lists movements matching a condition in time order,
 * checks for series-number clashes and loads a header with its related rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgrocoopDataDTOs;
using GlobalesServicios;
using static AgrocoopEntities.MovimientoRepository;

namespace AgrocoopEntities
{
    public class Inventario_cabeceraRepository : Repositorio<Inventario_cabecera>
    {
        public Inventario_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public void Inventario_GetCantidadTeorica(DateTime fecha, ref List<InventarioStock> lista)
        {
            // Stock is computed once for the date and then matched to each row by article,
            // warehouse and lot, ignoring centre.
            var estoc = Existencias(db.Consulta<VEstocLote>, fecha);
            foreach (var fila in lista)
            {
                fila.Cantidad_teorica = Cantidad(estoc, fila);
            }
        }

        public List<V_Movimientos> Inventario_GetMovimientos(InventarioCondicion condicion)
        {
            return VMovimientos<V_Movimientos>(db, "{0} ORDER BY `Fecha_hora`", condicion);
        }

        public bool Inventario_cabecera_ExistsSerieNumero(Guid id, string serie, long numero)
        {
            // Excluding the header's own Id lets an edited header keep its series and number
            // without being reported as a clash.
            return db.Lista<Inventario_cabecera>("`Id` <> @p0 AND `Serie` = @p1 AND `Numero` = @p2", id, serie, numero).Any();
        }

        public Inventario_cabecera Inventario_cabecera_GetByIdIncludesAll(Guid codigo)
        {
            return GetByIdIncludes(codigo);
        }
    }
}

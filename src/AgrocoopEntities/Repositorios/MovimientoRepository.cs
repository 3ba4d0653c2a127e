using System;
using System.Collections.Generic;
using System.Data;
using Globales.ClasesGlobales.Inventario;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class MovimientoRepository : Repositorio<Movimiento>
    {
        public MovimientoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public void BorraMovimientosByTipoMovSerieNumero(Entities contexto, string serieTipoDoc, string tipoMov, long numero)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetAnaliticasTratamientos(List<InventarioCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetInventarioPorMes(FiltroInventario filtro)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetMovimientos()
        {
            throw new NotImplementedException();
        }

        public List<Movimiento> GetMovimientosByTipoMovNumero(string tipoMov, long numero)
        {
            throw new NotImplementedException();
        }

        public int? GetNumeroLineaLibre(string tipoMov)
        {
            throw new NotImplementedException();
        }

        public List<ExistenciasArticuloFecha> Movimientos_GetExistenciasArticuloFecha(DateTime fecha)
        {
            throw new NotImplementedException();
        }

        public List<ExistenciasArticuloFechaLote> Movimientos_GetListExistenciasArticuloFechaLote(string codigoArticulo, DateTime fecha, int? fkCentro)
        {
            throw new NotImplementedException();
        }

        public List<ExistenciasArticuloFechaLoteMovimiento> Movimientos_GetMovimientosArticuloLoteFecha(int? fk_centro, string Fk_almacen, string lote, string Fk_articulo, DateTime fechaHasta)
        {
            throw new NotImplementedException();
        }

        public List<V_Movimientos> V_Movimientos_GetByLote(string lote)
        {
            throw new NotImplementedException();
        }

        public List<MovimientoIterativo> V_Movimientos_GetIteracionBottomUpOrderedById(Guid id, int maxNiveles)
        {
            throw new NotImplementedException();
        }

        public List<MovimientoIterativo> V_Movimientos_GetIteracionTopDownOrderedById(Guid id, int maxNiveles)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal V_movimientos_ConsolidacionMovimientos(DateTime fechaCierre, List<ExistenciasPmpArticuloLote> listExistenciasPmp)
        {
            throw new NotImplementedException();
        }

        public List<ExistenciasPmpArticuloLote> V_movimientos_GetEstocPmpAFecha(DateTime fecha)
        {
            throw new NotImplementedException();
        }
    }
}

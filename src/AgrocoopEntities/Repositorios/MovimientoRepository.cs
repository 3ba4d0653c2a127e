/*
 * Computes stock per centre, warehouse, article and lot at a date from posted and temporary
 * movements, lists and traces movements, and closes a period. Existencias, Cantidad and
 * VMovimientos are static, and Inventario_cabeceraRepository calls them with its own context or
 * query delegate. Si and Hasta build optional Condicion values for Entities.Filtra. The closing,
 * in one transaction, replaces every movement up to a date with one movement per non-zero stock
 * built by Nuevo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Globales.ClasesGlobales.Inventario;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class MovimientoRepository : Repositorio<Movimiento>
    {
        /// <summary>
        /// This is the default grouping for Existencias: stock is summed per centre, warehouse,
        /// article and lot.
        /// </summary>
        public const string Lotes = "`Fk_centro`, `Almacen`, `Articulo`, `Lote`";

        public MovimientoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// A null value yields no Condicion at all, so that field is left unfiltered; equality is
        /// the default operator.
        /// </summary>
        private static Condicion Si(string campo, object valor, OperadorCondicion operador = OperadorCondicion.Igual)
        {
            return valor == null ? null : new Condicion { Campo = campo, Valor = valor, Operador = operador };
        }

        /// <summary>
        /// Hasta la fecha; sin hora, todo el día.
        /// </summary>
        private static Condicion Hasta(DateTime? fecha)
        {
            // A time of exactly 00:00 means the whole day and becomes 23:59:59.999 of that day,
            // while 10:30 stays as given. A null date passes through Si and gives no condition.
            return Si("Fecha_hora", fecha == null || fecha.Value.TimeOfDay > TimeSpan.Zero ? fecha : fecha.Value.AddDays(1).AddMilliseconds(-1), OperadorCondicion.MenorIgual);
        }

        /// <summary>
        /// Las existencias por el grupo que cumplen donde (con precio medio de entrada, primer y último movimiento):
        /// los movimientos, sin los de los documentos "Serie-Numero" dados, y los temporales del usuario.
        /// </summary>
        public static R Existencias<R>(Func<string, object[], R> consulta, DateTime? fecha, int? centro = null, string almacen = null, string articulo = null, string lote = null,
            string usuario = null, string tipo = null, IEnumerable<string> sinDocs = null, string grupo = Lotes, string donde = "`Cantidad` <> 0", string orden = null)
        {
            // User and type fill @p0 and @p1 of the temporary-movements branch, so they go first
            // in valores, before the filter values.
            var valores = new List<object> { usuario, tipo };
            var campos = "`Fk_centro`, `Almacen`, `Articulo`, `Lote`, `E_S_N`, `Cantidad`, `Fecha_hora`, ";
            // Temporary rows get a NULL price and an empty Doc, so the sinDocs exclusions never
            // drop them. A null user matches no temporary row, and a null type matches every
            // SerieTipoDoc of the user.
            var movimientos = Entities.Filtra("SELECT " + campos + "`Precio`, CONCAT(`Tipo_movimiento`, '-', `Numero`) AS `Doc` FROM `Movimiento` UNION ALL SELECT " + campos
                + "NULL, '' FROM `Movimientos_temporales` WHERE `Usuario` = @p0 AND `SerieTipoDoc` = IFNULL(@p1, `SerieTipoDoc`)",
                new[] { Hasta(fecha), Si("Fk_centro", centro), Si("Almacen", almacen), Si("Articulo", articulo), Si("Lote", lote) }
                    .Concat((sinDocs ?? new string[0]).Select(d => Si("Doc", d, OperadorCondicion.Distinto))), valores);
            // Entries add and exits subtract. Precio averages over priced entries only: 10 at 2
            // and 30 at 4 give 140 / 40 = 3.5. With no priced entry the divisor is 0 and MySQL
            // yields NULL. donde filters the grouped rows, by default dropping zero stock, and
            // orden falls back to the grouping.
            return consulta(string.Format("SELECT * FROM (SELECT {0}, SUM(IF(`E_S_N` = 'E', `Cantidad`, -`Cantidad`)) AS `Cantidad`, SUM(IF(`E_S_N` = 'E', `Cantidad` * `Precio`, 0)) "
                + "/ SUM(IF(`E_S_N` = 'E' AND `Precio` IS NOT NULL, `Cantidad`, 0)) AS `Precio`, MIN(`Fecha_hora`) AS `Primer_movimiento`, MAX(`Fecha_hora`) AS `Ultimo_movimiento` "
                + "FROM ({1}) AS `m` GROUP BY {0}) AS `e` WHERE {2} ORDER BY {3}", grupo, movimientos, donde, orden ?? grupo), valores.ToArray());
        }

        public static decimal Cantidad(IEnumerable<ExistenciasArticuloFechaLote> estoc, ExistenciasArticuloFechaLote fila)
        {
            // Matches on article, warehouse and lot but not centre, so one lot held in several
            // centres is added up; with no match the result is 0.
            return estoc.Where(e => e.Articulo == fila.Articulo && e.Almacen == fila.Almacen && e.Lote == fila.Lote).Sum(e => e.Cantidad);
        }

        public static Movimiento Nuevo(ExistenciasArticuloFechaLote fila, decimal cantidad, DateTime fecha, string serieTipoDoc, string tipoMov, long numero, int linea, decimal? precio = null)
        {
            // The sign of cantidad picks entry (E) or exit (S), with zero counting as exit, and
            // only the absolute value is stored.
            return new Movimiento
            {
                Id = Guid.NewGuid(), E_S_N = cantidad > 0 ? "E" : "S", Fecha_hora = fecha, SerieTipoDoc = serieTipoDoc, Tipo_movimiento = tipoMov, Numero = numero, Linea = linea,
                Articulo = fila.Articulo, Almacen = fila.Almacen, Lote = fila.Lote, Cantidad = Math.Abs(cantidad), Precio = precio, Fk_centro = fila.Fk_centro
            };
        }

        /// <summary>
        /// La consulta sobre los V_Movimientos ({0}) que cumplen las condiciones.
        /// </summary>
        public static List<T> VMovimientos<T>(Entities db, string consulta, params Condicion[] condiciones)
        {
            var valores = new List<object>();
            // Filtra's filtered SELECT replaces {0} in the caller's query, and the values it
            // collects are passed as the parameters.
            return db.Consulta<T>(string.Format(consulta, Entities.Filtra("SELECT * FROM `V_Movimientos`", condiciones, valores)), valores.ToArray());
        }

        public void BorraMovimientosByTipoMovSerieNumero(Entities contexto, string serieTipoDoc, string tipoMov, long numero)
        {
            contexto.Ejecuta("DELETE FROM `Movimiento` WHERE `SerieTipoDoc` = @p0 AND `Tipo_movimiento` = @p1 AND `Numero` = @p2", serieTipoDoc, tipoMov, numero);
        }

        public DataSet GetDataSetAnaliticasTratamientos(List<InventarioCondicion> condiciones)
        {
            return Listado("ExportacionVitis", "SELECT * FROM `V_Movimientos`", condiciones);
        }

        /// <summary>
        /// Las entradas, las salidas y las existencias al final de cada mes del año, por almacén y artículo.
        /// </summary>
        public DataSet GetDataSetInventarioPorMes(FiltroInventario filtro)
        {
            // The inner SUM is a month's net movement. The window adds these up in order per
            // warehouse and article, giving stock at each month's end: +5 then -2 gives 5 then 3.
            return Listado("InformeInpecciones", "SELECT `Almacen`, `Articulo`, `Articulo_descripcion`, YEAR(`Fecha_hora`) AS `Año`, MONTH(`Fecha_hora`) AS `Mes`, SUM(IF(`E_S_N` = 'E', `Cantidad`, 0)) AS `Entradas`, "
                + "SUM(IF(`E_S_N` = 'S', `Cantidad`, 0)) AS `Salidas`, SUM(SUM(IF(`E_S_N` = 'E', `Cantidad`, -`Cantidad`))) OVER (PARTITION BY `Almacen`, `Articulo` ORDER BY YEAR(`Fecha_hora`), MONTH(`Fecha_hora`)) AS `Existencias` "
                + "FROM `V_Movimientos` GROUP BY 1, 2, 3, 4, 5", new[] { new Condicion { Campo = "Año", Valor = filtro.Año } });
        }

        public DataSet GetDataSetMovimientos()
        {
            return Listado("ExportacionFinal", "SELECT * FROM `V_Movimientos`", null);
        }

        public List<Movimiento> GetMovimientosByTipoMovNumero(string tipoMov, long numero)
        {
            return db.Lista<Movimiento>("`Tipo_movimiento` = @p0 AND `Numero` = @p1 ORDER BY `Linea`", tipoMov, numero);
        }

        public int? GetNumeroLineaLibre(string tipoMov)
        {
            // Returns one past the highest line of the movement type, or 1 when it has none.
            return Convert.ToInt32(db.Escalar("SELECT COALESCE(MAX(`Linea`), 0) + 1 FROM `Movimiento` WHERE `Tipo_movimiento` = @p0", tipoMov));
        }

        public List<ExistenciasArticuloFecha> Movimientos_GetExistenciasArticuloFecha(DateTime fecha)
        {
            // Grouping only by article adds up all centres, warehouses and lots.
            return Existencias(db.Consulta<ExistenciasArticuloFecha>, fecha, grupo: "`Articulo`");
        }

        public List<ExistenciasArticuloFechaLote> Movimientos_GetListExistenciasArticuloFechaLote(string codigoArticulo, DateTime fecha, int? fkCentro)
        {
            return Existencias(db.Consulta<ExistenciasArticuloFechaLote>, fecha, fkCentro, articulo: codigoArticulo);
        }

        public List<ExistenciasArticuloFechaLoteMovimiento> Movimientos_GetMovimientosArticuloLoteFecha(int? fk_centro, string Fk_almacen, string lote, string Fk_articulo, DateTime fechaHasta)
        {
            // The running sum, ordered by time then Id, is the stock after each movement; Id
            // settles ties at the same instant.
            return VMovimientos<ExistenciasArticuloFechaLoteMovimiento>(db, "SELECT *, SUM(IF(`E_S_N` = 'E', `Cantidad`, -`Cantidad`)) OVER (ORDER BY `Fecha_hora`, `Id`) AS `Existencias` FROM ({0}) AS `f` ORDER BY `Fecha_hora`, `Id`",
                Si("Fk_centro", fk_centro), Si("Almacen", Fk_almacen), Si("Lote", lote), Si("Articulo", Fk_articulo), Hasta(fechaHasta));
        }

        public List<V_Movimientos> V_Movimientos_GetByLote(string lote)
        {
            return db.Lista<V_Movimientos>("`Lote` = @p0 ORDER BY `Fecha_hora`", lote);
        }

        public List<MovimientoIterativo> V_Movimientos_GetIteracionBottomUpOrderedById(Guid id, int maxNiveles)
        {
            return Iteracion(id, maxNiveles, true);
        }

        public List<MovimientoIterativo> V_Movimientos_GetIteracionTopDownOrderedById(Guid id, int maxNiveles)
        {
            return Iteracion(id, maxNiveles, false);
        }

        /// <summary>
        /// De dónde viene el movimiento (de una entrada, las salidas de su documento; de una salida, las entradas
        /// de su lote) o, al revés, a dónde va.
        /// </summary>
        private List<MovimientoIterativo> Iteracion(Guid id, int maxNiveles, bool bottomUp)
        {
            // Level 0 is the given movement. Each step joins rows of the opposite E/S kind, up to
            // maxNiveles levels, and Id_padre names the row it came from. When "current row is an
            // entry" equals bottomUp, the match is on document; otherwise it is on article and
            // lot.
            return db.Consulta<MovimientoIterativo>("WITH RECURSIVE t AS (SELECT m.*, 0 AS Nivel, CAST(NULL AS CHAR(36)) AS Id_padre FROM V_Movimientos m WHERE Id = @p0 UNION ALL "
                + "SELECT c.*, t.Nivel + 1, t.Id FROM t JOIN V_Movimientos c ON c.E_S_N <> t.E_S_N AND IF((t.E_S_N = 'E') = @p2, (c.SerieTipoDoc, c.Tipo_movimiento, c.Numero) = "
                + "(t.SerieTipoDoc, t.Tipo_movimiento, t.Numero), (c.Articulo, c.Lote) = (t.Articulo, t.Lote)) WHERE t.Nivel < @p1) SELECT * FROM t ORDER BY Nivel, Fecha_hora", id, maxNiveles, bottomUp);
        }

        /// <summary>
        /// Cambia los movimientos hasta la fecha por uno de cada existencia dada.
        /// </summary>
        public ObjGlobal V_movimientos_ConsolidacionMovimientos(DateTime fechaCierre, List<ExistenciasPmpArticuloLote> listExistenciasPmp)
        {
            return ObjGlobal.Intenta(() =>
            {
                var movimientos = listExistenciasPmp.Where(e => e.Cantidad != 0).Select((e, i) => Nuevo(e, e.Cantidad, fechaCierre, "CI", "CI", fechaCierre.Year, i + 1, e.Precio)).ToList();
                db.EnTransaccion(() =>
                {
                    // Hasta extends a 00:00 close to the whole day. The new movements fall inside
                    // the deleted span, so they are saved only after the delete, within the same
                    // transaction.
                    db.Ejecuta("DELETE FROM `Movimiento` WHERE `Fecha_hora` <= @p0", Hasta(fechaCierre).Valor);
                    movimientos.ForEach(db.Guarda);
                });
                return movimientos;
            });
        }

        public List<ExistenciasPmpArticuloLote> V_movimientos_GetEstocPmpAFecha(DateTime fecha)
        {
            // Uses the default lot grouping and non-zero filter, so each row carries its average
            // entry price.
            return Existencias(db.Consulta<ExistenciasPmpArticuloLote>, fecha);
        }
    }
}

/*
 * Stock queries and lot allocation for DataManager, all built on Existencias with a row type,
 * optional filters and a list of "Serie-Numero" documents whose movements are left out.
 * BuscaLotesFuncion allocates a line's quantity across lots and returns them inside an ObjGlobal,
 * which BuscaLotes and BuscaLotesAlbVenta unwrap. The inventory adjustment turns a counted table
 * into movements, and ValidaEstocCualquierDocumento checks requested quantities against stock net
 * of the documents being redone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using static AgrocoopEntities.MovimientoRepository;

namespace GlobalesServicios
{
    /// <summary>
    /// Estoc, lotes y ajustes de inventario.
    /// </summary>
    public partial class DataManager
    {
        public ClsEstado<List<LineaLoteGenerica>> BuscaLotes(TipoSerie tipoSerie, string usuario, BuscarLotesEnum tipo, LineaLoteGenerica linea)
        {
            // No document to skip and no date limit; validar is true, so Estado is false when the
            // lots fall short, yet Tag still holds the partial list after its round trip through
            // ObjGlobal serialization.
            var lotes = BuscaLotesFuncion(null, null, null, usuario, tipo, linea, true, null, tipoSerie.ToString());
            return new ClsEstado<List<LineaLoteGenerica>> { Estado = lotes.Estado, Mensaje = lotes.Mensaje, Tag = lotes.DeSerializa<List<LineaLoteGenerica>>() };
        }

        public ClsEstado<List<Alb_venta_lineas_lotes>> BuscaLotesAlbVenta(TipoSerie tipoSerie, string usuario, Alb_venta_lineas linea)
        {
            // Always Fifo. With no Alb_venta loaded, Fk_centro is null; each lot becomes a new row
            // with a fresh Guid pointing at linea.Id.
            var lotes = BuscaLotes(tipoSerie, usuario, BuscarLotesEnum.Fifo, new LineaLoteGenerica { Articulo = linea.Fk_articulo, Cantidad = linea.Cantidad, Fk_centro = linea.Alb_venta?.Fk_centro });
            return new ClsEstado<List<Alb_venta_lineas_lotes>> { Estado = lotes.Estado, Mensaje = lotes.Mensaje,
                Tag = lotes.Tag.Select(l => new Alb_venta_lineas_lotes { Id = Guid.NewGuid(), Id_linea = linea.Id, Almacen = l.Almacen, Lote = l.Lote, Cantidad = l.Cantidad }).ToList() };
        }

        private static IEnumerable<string> Docs(IEnumerable<SerieNumero> docs, SerieNumero doc = null)
        {
            // A null list counts as empty and a null doc is dropped; Serie "A" with Numero 12
            // gives "A-12".
            return (docs ?? new SerieNumero[0]).Concat(new[] { doc }).Where(d => d != null).Select(d => d.Serie + "-" + d.Numero);
        }

        /// <summary>
        /// Los lotes que sirven la línea, sin los movimientos de los documentos dados; Estado false si no llegan.
        /// </summary>
        public ObjGlobal BuscaLotesFuncion(SerieNumero docAValidar, List<SerieNumero> docsAsociados, DateTime? fechaHasta, string usuario, BuscarLotesEnum tipo, LineaLoteGenerica linea, bool validar, Entities contexto, string tipoTemporal = null)
        {
            // contexto, when given, runs the query on the caller's Entities instead of db. Only
            // lots with positive quantity are read, oldest first for Fifo.
            var lotes = Existencias((contexto ?? db).Consulta<LineaLoteGenerica>, fechaHasta, linea.Fk_centro, linea.Almacen, linea.Articulo, null, usuario, tipoTemporal,
                Docs(docsAsociados, docAValidar), donde: "`Cantidad` > 0", orden: tipo == BuscarLotesEnum.Fifo ? "`Primer_movimiento`" : "`Primer_movimiento` DESC");
            var resto = linea.Cantidad;
            // Greedy fill: for 10 wanted and lots of 6, 3 and 5, the lots keep 6, 3 and 1, resto
            // ends at 0, and any later lot drops to 0 and is filtered out below.
            foreach (var lote in lotes)
            {
                lote.Cantidad = Math.Min(resto, lote.Cantidad);
                resto -= lote.Cantidad;
            }
            // With lots of only 6 and 3, resto stays 1, Estado is false when validar is set and
            // Mensaje reads "Faltan 1 de" plus the article; with validar false, Estado is always
            // true.
            return new ObjGlobal(lotes.Where(l => l.Cantidad > 0).ToList()) { Estado = !validar || resto <= 0, Mensaje = resto > 0 ? string.Format("Faltan {0:0.##} de {1}", resto, linea.Articulo) : null };
        }

        public List<VEstocLote> EstocAFecha(int? centro, string almacen, string articulo, string lote, DateTime AFecha, bool IncluirEstoc0 = false, DateTime? fechaConMovimientosDesdeParaEstocs0 = null, List<int> listaGruposArticulos = null)
        {
            var datos = db;
            // A null group list means no filter, but an empty one gives an empty article list and
            // so excludes every row.
            var articulos = listaGruposArticulos == null ? null : datos.ListaEn<Articulo>("Fk_grupo_articulo", listaGruposArticulos).Select(a => a.Codigo).ToList();
            // && binds tighter than ||: rows with non-zero Cantidad always pass, and zero rows
            // pass only with IncluirEstoc0 and a last movement on or after the given date, or any
            // date when it is null.
            return Existencias(datos.Consulta<VEstocLote>, AFecha, centro, almacen, articulo, lote, donde: "1 = 1")
                .Where(e => (e.Cantidad != 0 || IncluirEstoc0 && e.Ultimo_movimiento >= (fechaConMovimientosDesdeParaEstocs0 ?? DateTime.MinValue)) && (articulos == null || articulos.Contains(e.Articulo)))
                .ToList();
        }

        /// <summary>
        /// Los movimientos que llevan el estoc del centro a lo contado (columnas Articulo, Almacen, Lote, Cantidad).
        /// </summary>
        public ObjGlobal GeneraAjusteInventarioConEstocCDAgrocoop(int fkCentro, string tipoMov, DataTable tablaCDAgrocoop, DateTime fecha)
        {
            var datos = db;
            return ObjGlobal.Intenta(() =>
            {
                var estoc = Existencias(datos.Consulta<VEstocLote>, fecha, fkCentro);
                var numeros = new Tipos_movimientosRepository(datos, Variables);
                var numero = numeros.GetNumeroLibre(tipoMov);
                // Each counted row yields a movement of the counted quantity minus what Cantidad
                // finds for it in estoc: 8 counted against 10 gives -2, and equal counts drop out.
                // Line numbers come from the row position before that filter, so saved lines may
                // skip numbers, and stock absent from the table gets no movement. A DBNull
                // Cantidad makes Convert.ToDecimal throw, which Intenta reports as a failed
                // result.
                var movimientos = tablaCDAgrocoop.Rows.Cast<DataRow>()
                    .Select(f => new ExistenciasArticuloFechaLote { Fk_centro = fkCentro, Articulo = f["Articulo"] as string, Almacen = f["Almacen"] as string, Lote = f["Lote"] as string, Cantidad = Convert.ToDecimal(f["Cantidad"]) })
                    .Select((c, i) => Nuevo(c, c.Cantidad - Cantidad(estoc, c), fecha, "IN", tipoMov, numero, i + 1)).Where(m => m.Cantidad != 0).ToList();
                if (movimientos.Count > 0)
                {
                    // The movements and the number used are saved in one transaction, and only
                    // when there is at least one movement, so the number isn't consumed otherwise.
                    datos.EnTransaccion(() =>
                    {
                        movimientos.ForEach(datos.Guarda);
                        numeros.GuardaNumero(tipoMov, numero);
                    });
                }
                return movimientos;
            });
        }

        public ObjGlobal GeneraAjusteInventarioConEstocCDUnio(int fkCentro, string tipoMov, DataTable tablaCDUnio, DateTime fecha)
        {
            // Same handling as the CDAgrocoop variant, applied to the table it is given.
            return GeneraAjusteInventarioConEstocCDAgrocoop(fkCentro, tipoMov, tablaCDUnio, fecha);
        }

        /// <summary>
        /// Para validar, solo lo que queda en negativo. Con etiquetas, por lote; si no, por artículo.
        /// </summary>
        public DataSet GetDatasetConsultaValidaEstoc(TipoSerie TipoTemporal, bool ConsultarTrue_ValidarFalse, string usuario, string almacen, string articulo, string lote, int? centro, bool mostrarEtiquetas, DateTime? AFecha)
        {
            // Consulting keeps every non-zero row; validating keeps only negative ones.
            return Existencias(db.TornaDataSet, AFecha, centro, almacen, articulo, lote, usuario, TipoTemporal.ToString(), null,
                mostrarEtiquetas ? Lotes : "`Fk_centro`, `Almacen`, `Articulo`", ConsultarTrue_ValidarFalse ? "`Cantidad` <> 0" : "`Cantidad` < 0");
        }

        /// <summary>
        /// Sin contar los movimientos del documento ("Serie-Numero") y sus asociados, que se rehacen.
        /// </summary>
        public ObjGlobal ValidaEstocCualquierDocumento(string stringDocAValidar, List<SerieNumero> listDocsAsociados, DateTime fechaHoraDocumento, List<ArticuloLoteCantidadDTO> listaArticulosLotesAValidar)
        {
            // Stock at the document's date, without the movements of this document and its
            // associated ones.
            var estoc = Existencias(db.Consulta<VEstocLote>, fechaHoraDocumento, sinDocs: Docs(listDocsAsociados).Concat(new[] { stringDocAValidar }));
            // Requested lines are summed per article, warehouse and lot: two lines of 4 and 3
            // against a stock of 6 sum to 7, so "Articulo Lote" is listed. The warehouse doesn't
            // appear in the text.
            var faltan = listaArticulosLotesAValidar.GroupBy(l => new { l.Articulo, l.Almacen, l.Lote })
                .Where(g => g.Sum(l => l.Cantidad) > Cantidad(estoc, g.First()))
                .Select(g => g.Key.Articulo + " " + g.Key.Lote).ToList();
            return new ObjGlobal(faltan) { Estado = faltan.Count == 0, Mensaje = faltan.Count == 0 ? null : "Falta estoc: " + string.Join(", ", faltan) };
        }
    }
}

/*
 * Handles production orders through their lifecycle: creating an order from its article's
 * escandallo, launching it in steps that post stock movements, and closing what is left. It also
 * builds the production reports. The stored Estado goes 0 (created), then Lanzada, then Cerrada,
 * and Guardada checks it before every change. Op_crear copies the escandallo lines into
 * Op_componentes scaled to the order quantity. Op_lanzar then uses those components to write exit
 * Movimiento rows per FIFO lot plus one entry row for the made article, in one transaction. The
 * report queries read those same Movimiento rows back by SerieTipoDoc 'OP'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class OpRepository : Repositorio<Op>
    {
        public OpRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Values stored in Estado; the label array in Guardada names 0 as created, 1 as launched
        /// and 2 as closed.
        /// </summary>
        private const byte Lanzada = 1, Cerrada = 2;

        public bool ExisteSerieNumero(string codigoSerie, long numero)
        {
            // Existence is tested through the same Serie and Numero lookup as OP_GetBySerieNumero.
            return OP_GetBySerieNumero(codigoSerie, numero) != null;
        }

        public Op GetBySerieNumeroIncludes(string serie, long numero)
        {
            // Uses the same filter as OP_GetBySerieNumero and differs only in the first argument
            // to Primera: int.MaxValue here, 0 there.
            return Primera(int.MaxValue, "`Serie` = @p0 AND `Numero` = @p1", serie, numero);
        }

        public DataSet GetDataSetDiarioProduccionOperacionesByCondiciones(List<ProduccionCondicion> condiciones)
        {
            return Listado("ListadoOperacionListado", ConNombres("`Op`"), condiciones);
        }

        public Op OP_GetBySerieNumero(string serie, long numero)
        {
            return Primera(0, "`Serie` = @p0 AND `Numero` = @p1", serie, numero);
        }

        /// <summary>
        /// Lo que queda por fabricar de cada artículo en las órdenes sin cerrar del mes.
        /// </summary>
        public List<ProduccionesPrevistasArticulo> OP_GetproduccionesPrevistasMes(DateTime fecha)
        {
            // Pending quantity per article is the sum of Cantidad minus Cantidad_fabricada over
            // orders not yet closed whose Fecha_inicio falls in the same year and month as fecha.
            // For example, an order of 100 with 30 made adds 70.
            return db.Consulta<ProduccionesPrevistasArticulo>("SELECT `Fk_articulo`, SUM(`Cantidad` - `Cantidad_fabricada`) AS `Cantidad` FROM `Op` WHERE `Estado` < @p0 AND EXTRACT(YEAR_MONTH FROM `Fecha_inicio`) = EXTRACT(YEAR_MONTH FROM @p1) GROUP BY `Fk_articulo`", Cerrada, fecha);
        }

        public DataSet Op_GetDatasetOpCerradasCondiciones(List<ProduccionCondicion> condiciones)
        {
            // Cerrada is passed as @p0, so only closed orders reach the listing's conditions.
            return Listado("OpCerradasCondiciones", ConNombres("`Op`") + " WHERE t.`Estado` = @p0", condiciones, Cerrada);
        }

        /// <summary>
        /// Los componentes de las órdenes con los lotes que han salido de verdad por ellos.
        /// </summary>
        public DataSet Op_GetDatasetV_OpComponentesLotesRealesByCondicion(List<ProduccionCondicion> condiciones)
        {
            // The LEFT JOIN keeps components that have no movement yet. Movements match on 'OP',
            // 'S', the order series as Tipo_movimiento, Numero and the component Linea, which is
            // exactly how Mueve records component exits.
            return Listado("OpComponentesLotesReales", ConNombres("(SELECT o.`Serie`, o.`Numero`, o.`Fecha`, o.`Fk_persona`, c.`Linea`, c.`Fk_articulo`, c.`Cantidad`, m.`Lote`, m.`Cantidad` AS `Cantidad_real` "
                + "FROM `Op` o JOIN `Op_componentes` c ON c.`Fk_op` = o.`Id` LEFT JOIN `Movimiento` m ON (m.`SerieTipoDoc`, m.`E_S_N`, m.`Tipo_movimiento`, m.`Numero`, m.`Linea`) = ('OP', 'S', o.`Serie`, o.`Numero`, c.`Linea`))"), condiciones);
        }

        /// <summary>
        /// Lo fabricado de cada artículo en cada mes del año: las entradas de estoc de las órdenes.
        /// </summary>
        public List<ProduccionesMesArticulo> Op_GetProduccionesMesArticulo(int year)
        {
            // Counts only 'E' movements of 'OP' documents, the entries that Op_lanzar writes for
            // the made article, grouped by article and month.
            return db.Consulta<ProduccionesMesArticulo>("SELECT `Articulo` AS `Fk_articulo`, MONTH(`Fecha_hora`) AS `Mes`, SUM(`Cantidad`) AS `Cantidad` FROM `Movimiento` WHERE `SerieTipoDoc` = @p0 AND `E_S_N` = @p1 AND YEAR(`Fecha_hora`) = @p2 GROUP BY 1, 2", "OP", "E", year);
        }

        public ObjGlobal Op_GuardaMedianteImportacion(Op obj)
        {
            // A null context makes the save use this repository's own db.
            return Op_GuardarDatosPrincipales(ref obj, null);
        }

        public ObjGlobal Op_GuardarDatosPrincipales(ref Op obj, Entities contexto)
        {
            // The copy is required because a lambda cannot capture a ref parameter.
            var op = obj;
            return ObjGlobal.Intenta(() => Guarda(op, contexto ?? db));
        }

        public ObjGlobal Op_anular_restante(Op obj)
        {
            return ObjGlobal.Intenta(() =>
            {
                // Works on the stored order, not on obj, and requires it to be launched. Only
                // Estado changes, and no stock movement is written for the remaining quantity.
                var op = Guardada(obj, Lanzada);
                op.Estado = Cerrada;
                return Guarda(op, db);
            });
        }

        public ObjGlobal Op_crear(Op obj)
        {
            return ObjGlobal.Intenta(() =>
            {
                // Validation runs first, so an order with no escandallo, quantity or warehouse
                // never gets an Id or number.
                var escandallo = ValidaCrear(obj);
                obj.Id = Guid.NewGuid();
                // Marking the order Added makes Guarda insert it.
                obj.ChangeTracker.State = ObjectState.Added;
                // The number comes from the series' next free OP number.
                obj.Numero = new DataManager(Variables).GetNumeroLibreSeries(obj.Serie, TipoSerie.OP);
                // Each component quantity is the escandallo line quantity times the order
                // quantity; a line of 0.5 on an order of 200 gives 100. The Linea value is kept
                // because movements use it.
                obj.Op_componentes = escandallo.Escandallo_lineas.OrderBy(l => l.Linea).Select(l => new Op_componentes { Id = Guid.NewGuid(), Linea = l.Linea, Fk_articulo = l.Fk_articulo, Cantidad = l.Cantidad * obj.Cantidad }).ToList();
                return Guarda(obj, db);
            });
        }

        /// <summary>
        /// Lo fabricado desde la última vez, hasta la Cantidad_fabricada que trae la orden, sale de los
        /// componentes y entra en el artículo.
        /// </summary>
        public ObjGlobal Op_lanzar(Op obj)
        {
            return ObjGlobal.Intenta(() =>
            {
                var op = ValidaLanzar(obj);
                // Only the increase since the last launch is moved. For example, with an order of
                // 200, 50 already made and obj bringing 80, nueva is 30.
                var nueva = obj.Cantidad_fabricada - op.Cantidad_fabricada;
                op.Cantidad_fabricada = obj.Cantidad_fabricada;
                op.Estado = Lanzada;
                db.EnTransaccion(() =>
                {
                    // Each component uses its share of the increase over the stored order
                    // quantity. Continuing the example, a component of 100 gives up 100 × 30 / 200
                    // = 15. Exits, the article entry and the save share one transaction.
                    op.Op_componentes.ForEach(c => Sale(op, c, c.Cantidad * nueva / op.Cantidad));
                    Mueve(op, "E", 0, op.Fk_articulo, op.Lote, nueva);
                    Guarda(op, db);
                });
                // Returns the stored order with its updated quantity and state, not obj.
                return op;
            });
        }

        public ObjGlobal Op_valida_cerrar(Op obj)
        {
            // Only checks that the order exists and is launched; nothing is saved.
            return ObjGlobal.Intenta(() => Guardada(obj, Lanzada));
        }

        public ObjGlobal Op_valida_crear(Op obj)
        {
            return ObjGlobal.Intenta(() => ValidaCrear(obj));
        }

        public ObjGlobal Op_valida_lanzar(Op obj)
        {
            return ObjGlobal.Intenta(() => ValidaLanzar(obj));
        }

        private Escandallo_cabecera ValidaCrear(Op obj)
        {
            // The escandallo is looked up for the article as of the order's Fecha_inicio.
            var escandallo = new Escandallo_cabeceraRepository(db, Variables).Escandallo_cabecera_getByArticuloIncludes(obj.Fk_articulo, obj.Fecha_inicio);
            Comprueba(escandallo != null, "El artículo no tiene escandallo");
            Comprueba(obj.Cantidad > 0 && obj.Fk_almacen != null, "Faltan la cantidad o el almacén");
            return escandallo;
        }

        private Op ValidaLanzar(Op obj)
        {
            // Launching is allowed from created (0) or already launched, so an order can be
            // launched several times.
            var op = Guardada(obj, 0, Lanzada);
            // The new made quantity must be strictly above the stored one and no more than the
            // ordered Cantidad.
            Comprueba(obj.Cantidad_fabricada > op.Cantidad_fabricada && obj.Cantidad_fabricada <= op.Cantidad, "La cantidad fabricada debe crecer sin pasar de la orden");
            return op;
        }

        /// <summary>
        /// La orden guardada, lista para cambiarla, si está en uno de los estados.
        /// </summary>
        private Op Guardada(Op obj, params byte[] estados)
        {
            var op = GetByIdIncludes(obj.Id);
            Comprueba(op != null, "No existe la orden");
            // The message indexes the label array with the stored Estado.
            Comprueba(estados.Contains(op.Estado), "La orden está " + new[] { "creada", "lanzada", "cerrada" }[op.Estado]);
            // Marking the order Modified makes the later save update it.
            op.ChangeTracker.State = ObjectState.Modified;
            return op;
        }

        private static void Comprueba(bool condicion, string mensaje)
        {
            if (!condicion)
            {
                // Validation failures surface as ArgumentException carrying the message.
                throw new ArgumentException(mensaje);
            }
        }

        private static Op Guarda(Op op, Entities datos)
        {
            // Returns the order so it can be the result of the lambdas passed to
            // ObjGlobal.Intenta.
            datos.Guarda(op);
            return op;
        }

        /// <summary>
        /// Lo que se usa del componente sale de sus lotes, los primeros en entrar primero; lo que no cubren, sin lote.
        /// </summary>
        private void Sale(Op op, Op_componentes componente, decimal cantidad)
        {
            // Asks DataManager for FIFO lots of the component in the order's warehouse and centre,
            // as of now, to cover cantidad.
            var lotes = new DataManager(Variables).BuscaLotesFuncion(null, null, DateTime.Now, null, BuscarLotesEnum.Fifo,
                new LineaLoteGenerica { Articulo = componente.Fk_articulo, Almacen = op.Fk_almacen, Fk_centro = op.Fk_centro, Cantidad = cantidad }, false, db).DeSerializa<List<LineaLoteGenerica>>();
            lotes.ForEach(l => Mueve(op, "S", componente.Linea, componente.Fk_articulo, l.Lote, l.Cantidad));
            // Whatever the lots do not cover leaves without a lot. For example, needing 15 when
            // lots give 10 writes 5 with a null Lote; a negative remainder writes nothing.
            var resto = cantidad - lotes.Sum(l => l.Cantidad);
            if (resto > 0)
            {
                Mueve(op, "S", componente.Linea, componente.Fk_articulo, null, resto);
            }
        }

        private void Mueve(Op op, string entradaSalida, int linea, string articulo, string lote, decimal cantidad)
        {
            // Every movement carries SerieTipoDoc 'OP', the order series as Tipo_movimiento and
            // its Numero. The report queries above filter on these values.
            db.Guarda(new Movimiento { Id = Guid.NewGuid(), E_S_N = entradaSalida, Fecha_hora = DateTime.Now, SerieTipoDoc = "OP", Tipo_movimiento = op.Serie,
                Numero = op.Numero, Linea = linea, Articulo = articulo, Almacen = op.Fk_almacen, Lote = lote, Cantidad = cantidad, Fk_centro = op.Fk_centro });
        }
    }
}

/*
 * Builds temporary stock movements for the sales documents being edited, and exposes other service
 * operations that hand their work to dataManager or to a repository. The two refresh methods first
 * call DeleteAllByTipus on a Movimientos_temporalesRepository for the given series and user. They
 * then walk every line and every lot of that line, serializing one or two Movimientos_temporales
 * into a single shared ObjGlobal and passing it to Update. The other methods add no logic: each
 * builds a repository over the shared db and dataManager.Variables, or calls dataManager directly,
 * and returns the result unchanged.
 */
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using GlobalesServicios;
using System;
using System.Data;
using System.ServiceModel;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Data.Entity;

namespace AgrocoopServiceNetTcp
{
    public partial class AgrocoopService : IAgrocoopService
    {
        /// <summary>
        /// Takes the invoice lines with their lots loaded; a null list, or a line whose
        /// Facturas_venta_lineas_lotes is null, throws NullReferenceException in the foreach. An
        /// empty list still runs DeleteAllByTipus and returns Estado true with no movements
        /// written.
        /// </summary>
        public ObjGlobal RefrescaEstocTemporalFacturaVenta(string serieTipoDoc, string Id_usuario, DateTime Fecha_hora, List<Facturas_venta_lineas> lineas)
        {
            ObjGlobal obj = new ObjGlobal();
            Movimientos_temporalesRepository rep = new Movimientos_temporalesRepository(db, dataManager.Variables);
            // Called once, before any movement is written in this call, with the caller's
            // serieTipoDoc and user; the movements written below always carry the fixed code "FV",
            // whatever serieTipoDoc holds.
            rep.DeleteAllByTipus(serieTipoDoc, Id_usuario);
            foreach (Facturas_venta_lineas linea in lineas)
            {
                foreach (Facturas_venta_lineas_lotes lote in linea.Facturas_venta_lineas_lotes)
                {
                    // Each lot yields one or two movements, both with Id = lote.Id and told apart
                    // by E_S_N. For example, a line with one Unchanged lot and one Added lot
                    // writes three movements: "E" and "S" for the first lot, only "S" for the
                    // second.
                    Movimientos_temporales m = new Movimientos_temporales();
                    //D'alguna manera imitem el trigger SQL de quan s'efectua un moviment d'estoc
                    //Entrada (Descomptem): de la quantitat cal descomptar la quantitat total de l'unitat de mesura principal de l'article de la comanda de client per poder comprovar si es possible servir tota la comanda de client
                    if (lote.ChangeTracker.State == ObjectState.Modified || lote.ChangeTracker.State == ObjectState.Unchanged)
                    {
                        // Reached only for lots whose ChangeTracker state is Modified or
                        // Unchanged; a lot in any other state, such as Added, gets no entry
                        // movement.
                        m.Id = lote.Id;
                        m.E_S_N = "E";
                        // Both dates get the caller's Fecha_hora, so every movement written in one
                        // call shares one timestamp.
                        m.Fecha_hora = Fecha_hora;
                        m.Fecha_hora_real = Fecha_hora;
                        m.SerieTipoDoc = "FV";
                        m.Tipo_movimiento = linea.Serie;
                        m.Movimiento = linea.Numero;
                        m.Linea = linea.Linea;
                        m.Articulo = linea.Articulo;
                        m.Articulo_descripcion = linea.Articulo_descripcion;
                        m.Almacen = lote.Almacen;
                        m.Lote = lote.Lote;
                        m.No_inventariable = linea.No_inventariable;
                        m.Cantidad = lote.Cantidad;
                        m.Usuario = Id_usuario;
                        // The same obj is reused for every movement, so it is serialized again
                        // right before each Update; Update receives obj, not m.
                        obj.Serializa(m);
                        rep.Update(obj); //Si ja existeix el moviment l'actualitza, però la majoria de vegades no existirà i l'afegirà
                    }
                    //Sortida (Incrementem): de la quantitat cal incrementar la quantitat del número de caixes demanat (en la unitat de venda seleccionada)
                    m = new Movimientos_temporales()
                    {
                        Id = lote.Id,
                        E_S_N = "S",
                        Fecha_hora = Fecha_hora,
                        Fecha_hora_real = Fecha_hora,
                        SerieTipoDoc = "FV",
                        Tipo_movimiento = linea.Serie,
                        Movimiento = linea.Numero,
                        Linea = linea.Linea,
                        Articulo = linea.Articulo,
                        Articulo_descripcion = linea.Articulo_descripcion,
                        Almacen = lote.Almacen,
                        Lote = lote.Lote,
                        No_inventariable = linea.No_inventariable,
                        Cantidad = lote.Cantidad,
                        Usuario = Id_usuario
                    };
                    // The exit movement is built as a fresh object whether or not the entry branch
                    // ran, so no field of the entry movement carries over into it.
                    obj.Serializa(m);
                    rep.Update(obj); //Si ja existeix el moviment l'actualitza, però la majoria de vegades no existirà i l'afegirà
                }
            }
            // Set after the loops without checking what Update returned; an exception from
            // DeleteAllByTipus, Serializa or Update leaves the method instead of returning Estado
            // false.
            obj.Estado = true;
            return obj;
        }

        /// <summary>
        /// Same flow as the invoice version, for delivery note lines, with the fixed code "AV", the
        /// article taken from Fk_articulo and the centre copied from the parent delivery note.
        /// </summary>
        public ObjGlobal RefrescaEstocTemporalAlbaranVenta(string serieTipoDoc, string Id_usuario, DateTime Fecha_hora, List<Alb_venta_lineas> lineas)
        {
            ObjGlobal obj = new ObjGlobal();
            Movimientos_temporalesRepository rep = new Movimientos_temporalesRepository(db, dataManager.Variables);
            rep.DeleteAllByTipus(serieTipoDoc, Id_usuario);
            foreach (Alb_venta_lineas linea in lineas)
            {
                foreach (Alb_venta_lineas_lotes lote in linea.Alb_venta_lineas_lotes)
                {
                    Movimientos_temporales m = new Movimientos_temporales();
                    //D'alguna manera imitem el trigger SQL de quan s'efectua un moviment d'estoc
                    //Entrada (Descomptem): de la quantitat cal descomptar la quantitat total de l'unitat de mesura principal de l'article de la comanda de client per poder comprovar si es possible servir tota la comanda de client
                    if (lote.ChangeTracker.State == ObjectState.Modified || lote.ChangeTracker.State == ObjectState.Unchanged)
                    {
                        m.Id = lote.Id;
                        m.E_S_N = "E";
                        m.Fecha_hora = Fecha_hora;
                        m.Fecha_hora_real = Fecha_hora;
                        m.SerieTipoDoc = "AV";
                        m.Tipo_movimiento = linea.Serie;
                        m.Movimiento = linea.Numero;
                        m.Linea = linea.Linea;
                        // Delivery note lines hold the article code in Fk_articulo, while invoice
                        // lines use Articulo; both end up in the movement's Articulo field.
                        m.Articulo = linea.Fk_articulo;
                        m.Articulo_descripcion = linea.Articulo_descripcion;
                        m.Almacen = lote.Almacen;
                        m.Lote = lote.Lote;
                        m.No_inventariable = linea.No_inventariable;
                        m.Cantidad = lote.Cantidad;
                        m.Usuario = Id_usuario;
                        // Reads the header through linea.Alb_venta, so every line must have that
                        // navigation set; a null header throws NullReferenceException here and
                        // again when the exit movement is built.
                        m.Fk_centro = linea.Alb_venta.Fk_centro;
                        obj.Serializa(m);
                        rep.Update(obj); //Si ja existeix el moviment l'actualitza, però la majoria de vegades no existirà i l'afegirà
                    }
                    //Sortida (Incrementem): de la quantitat cal incrementar la quantitat del número de caixes demanat (en la unitat de venda seleccionada)
                    m = new Movimientos_temporales()
                    {
                        Id = lote.Id,
                        E_S_N = "S",
                        Fecha_hora = Fecha_hora,
                        Fecha_hora_real = Fecha_hora,
                        SerieTipoDoc = "AV",
                        Tipo_movimiento = linea.Serie,
                        Movimiento = linea.Numero,
                        Linea = linea.Linea,
                        Articulo = linea.Fk_articulo,
                        Articulo_descripcion = linea.Articulo_descripcion,
                        Almacen = lote.Almacen,
                        Lote = lote.Lote,
                        No_inventariable = linea.No_inventariable,
                        Cantidad = lote.Cantidad,
                        Usuario = Id_usuario,
                        Fk_centro = linea.Alb_venta.Fk_centro
                    };
                    obj.Serializa(m);
                    rep.Update(obj); //Si ja existeix el moviment l'actualitza, però la majoria de vegades no existirà i l'afegirà
                }
            }
            // As in the invoice version, set to true once all lots are written, with the Update
            // results unchecked.
            obj.Estado = true;
            return obj;
        }

        /// <summary>
        /// Passes the series type, code and number to dataManager unchanged and returns nothing, so
        /// the caller gets no result back.
        /// </summary>
        public void Series_ActualizaUltimoNumero(TipoSerie tipoSerie, string codigo, long ultimoNumero)
        {
            dataManager.Series_ActualizaUltimoNumero(tipoSerie, codigo, ultimoNumero);
        }

        /// <summary>
        /// Hands the document string, its associated documents, the document time and the
        /// article/lot/quantity list to dataManager and returns its ObjGlobal as is.
        /// </summary>
        public ObjGlobal ValidaEstocCualquierDocumento(string stringDocAValidar, List<SerieNumero> listDocsAsociados, DateTime fechaHoraDocumento, List<ArticuloLoteCantidadDTO> listaArticulosLotesAValidar)
        {
            return dataManager.ValidaEstocCualquierDocumento(stringDocAValidar, listDocsAsociados, fechaHoraDocumento, listaArticulosLotesAValidar);
        }

        /// <summary>
        /// Builds a new Tipos_movimientosRepository for each call; this class keeps no state
        /// between this call and Tipos_movimientos_GetNumeroLibre.
        /// </summary>
        public bool Tipos_movimientos_GuardaNumero(string tipomov, long Valor)
        {
            return new Tipos_movimientosRepository(db, dataManager.Variables).GuardaNumero(tipomov, Valor);
        }

        /// <summary>
        /// Reading a free number and saving one with Tipos_movimientos_GuardaNumero are two
        /// separate service calls, each with its own repository instance.
        /// </summary>
        public long Tipos_movimientos_GetNumeroLibre(string tipomov)
        {
            return new Tipos_movimientosRepository(db, dataManager.Variables).GetNumeroLibre(tipomov);
        }

        public ClsEstado<ActMasiva> ActualizacionMasiva(ActMasiva obj)
        {
            return dataManager.ActualizacionMasiva(obj);
        }

        /// <summary>
        /// Passes the origin series, the client list and the billing date to a new
        /// PatronRepository.
        /// </summary>
        public List<Patron> Patron_GetPatronesAFacturar(List<string> SeriesOrigen, List<string> clientes, DateTime fechaFacturacion)
        {
            return new PatronRepository(db, dataManager.Variables).Patron_GetPatronesAFacturar(SeriesOrigen, clientes, fechaFacturacion);
        }

        /// <summary>
        /// nPag is a ushort page index; this method takes the same sqlWhere and sqlAnd fragments as
        /// Patron_GetWNumPagesIncludeLineas below.
        /// </summary>
        public List<Patron> Patron_GetWPagIncludeLineas(ushort nPag, string sqlWhere, string sqlAnd)
        {
            return new PatronRepository(db, dataManager.Variables).GetWPagIncludeLineas(nPag, sqlWhere, sqlAnd);
        }

        public int Patron_GetWNumPagesIncludeLineas(string sqlWhere, string sqlAnd)
        {
            return new PatronRepository(db, dataManager.Variables).GetWNumPagesIncludeLineas(sqlWhere, sqlAnd);
        }

        /// <summary>
        /// Checks a SEPA header by series and number through a new Sepa_cabeceraRepository and
        /// returns its bool.
        /// </summary>
        public bool Sepa_cabecera_ExistsSerieNumero(string serie, long numero)
        {
            return new Sepa_cabeceraRepository(db, dataManager.Variables).Sepa_cabecera_ExistsSerieNumero(serie, numero);
        }

        /// <summary>
        /// The generic methods from here on are keyed by TipoObjeto and left to dataManager; this
        /// one and GetPagFiltrado take the same FiltroBusquedaServicio.
        /// </summary>
        public int GetNumRegistrosFiltrado(Globales.TipoObjeto tipoObjeto, FiltroBusquedaServicio filtro)
        {
            return dataManager.GetNumRegistrosFiltrado(tipoObjeto, filtro);
        }

        public ObjGlobal GetPagFiltrado(Globales.TipoObjeto tipoObjeto, FiltroBusquedaServicio filtro)
        {
            return dataManager.GetPagFiltrado(tipoObjeto, filtro);
        }

        /// <summary>
        /// The caller's ObjGlobal is passed through, and dataManager's ObjGlobal is returned in its
        /// place.
        /// </summary>
        public ObjGlobal UpdateObjetoGlobal(Globales.TipoObjeto tipoObjeto, ObjGlobal obj)
        {
            return dataManager.UpdateObjetoGlobal(tipoObjeto, obj);
        }

        public ObjGlobal DeleteObjetoGlobal(Globales.TipoObjeto tipoObjeto, ObjGlobal obj)
        {
            return dataManager.DeleteObjetoGlobal(tipoObjeto, obj);
        }

        /// <summary>
        /// Pairs with GetWPag below, which takes the same TipoObjeto, sqlWhere and sqlAnd plus a
        /// ushort page number.
        /// </summary>
        public int GetWNumPages(Globales.TipoObjeto tipoObjeto, string sqlWhere, string sqlAnd)
        {
            return dataManager.GetWNumPages(tipoObjeto, sqlWhere, sqlAnd);
        }

        public ObjGlobal GetWPag(Globales.TipoObjeto tipoObjeto, ushort nPag, string sqlWhere, string sqlAnd)
        {
            return dataManager.GetWPag(tipoObjeto, nPag, sqlWhere, sqlAnd);
        }

        /// <summary>
        /// Unlike GetWPag, takes no page number and passes a search string for any field together
        /// with sqlAnd.
        /// </summary>
        public ObjGlobal GetW(Globales.TipoObjeto tipoObjeto, string sqlBuscaCualquierCampo, string sqlAnd)
        {
            return dataManager.GetW(tipoObjeto, sqlBuscaCualquierCampo, sqlAnd);
        }

        /// <summary>
        /// The optional parameters default here (IncluirEstoc0 false, the date and the group list
        /// null) and are passed on explicitly, so dataManager always receives these values, not
        /// defaults of its own.
        /// </summary>
        public List<VEstocLote> EstocAFecha(int? centro, string almacen, string articulo, string lote, DateTime AFecha, bool IncluirEstoc0 = false, DateTime? fechaConMovimientosDesdeParaEstocs0 = null, List<int> listaGruposArticulos = null)
        {
            return dataManager.EstocAFecha(centro, almacen, articulo, lote, AFecha, IncluirEstoc0, fechaConMovimientosDesdeParaEstocs0, listaGruposArticulos);
        }

        /// <summary>
        /// Forwards the centre, the movement type, the DataTable and the date; the CDUnio variant
        /// below has the same shape and calls a different dataManager method.
        /// </summary>
        public ObjGlobal GeneraAjusteInventarioConEstocCDAgrocoop(int fkCentro, string tipoMov, System.Data.DataTable tablaCDAgrocoop, System.DateTime fecha)
        {
            return dataManager.GeneraAjusteInventarioConEstocCDAgrocoop(fkCentro, tipoMov, tablaCDAgrocoop, fecha);
        }

        public ObjGlobal GeneraAjusteInventarioConEstocCDUnio(int fkCentro, string tipoMov, System.Data.DataTable tablaCDUnio, System.DateTime fecha)
        {
            return dataManager.GeneraAjusteInventarioConEstocCDUnio(fkCentro, tipoMov, tablaCDUnio, fecha);
        }
    }
}

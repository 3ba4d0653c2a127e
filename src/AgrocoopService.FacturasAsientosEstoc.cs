/*
 * Gives the service contract one set of read, existence-check, update and delete operations over
 * many entity types, such as Iva, Facturas_venta, Fac_compra, Asientos_linea, Movimiento, Finca
 * and Alb_venta. Almost every method builds a new repository from the shared db context and the
 * dataManager's Variables, calls one repository method with its arguments as received, and returns
 * that result unchanged. Article pricing and discounts, HasAsientoReferences and two statistics
 * calls go straight to dataManager, and GetBytesFileInfo reads the file system itself. No
 * repository outlives its call, so any state shared between operations lives in db and
 * dataManager.
 */
using System;
using System.Collections.Generic;
using AgrocoopEntities;
using Globales;
using System.Data.Objects;
using System.IO;
using AgrocoopDataDTOs;
using GlobalesServicios;
using System.ServiceModel;

using System.Runtime.InteropServices;
using System.ServiceModel.Channels;
using System.Data.Objects.DataClasses;


using System.Linq.Expressions;

namespace AgrocoopServiceNetTcp
{
    public partial class AgrocoopService : IAgrocoopService
    {
        #region IVA
        /// <summary>
        /// Looks up the Iva for a Persona and Articulo pair on the sales side. The codes are passed
        /// through without any checks here, so a null or unknown code is handled however
        /// IvaRepository handles it.
        /// </summary>
        public Iva Ivas_GetByGrupoIvaVentasPersonaGrupoIvaArticulo(string Persona, string Articulo)
        {
            return new IvaRepository(this.db, this.dataManager.Variables).GetByGrupoIvaVentasPersonaGrupoIvaArticulo(Persona, Articulo);
        }

        /// <summary>
        /// Purchase-side counterpart of the sales lookup above: same repository constructor and
        /// same two arguments, with only the repository method differing, so choosing between them
        /// is a matter of whether the document is a purchase or a sale.
        /// </summary>
        public Iva Ivas_GetByGrupoIvaComprasPersonaGrupoIvaArticulo(string Persona, string Articulo)
        {
            return new IvaRepository(this.db, this.dataManager.Variables).GetByGrupoIvaComprasPersonaGrupoIvaArticulo(Persona, Articulo);
        }
        #endregion

        #region FACTURAS

        //No es undao el repositorio
        //Hereda del facturas
        public List<Facturas_venta_lineas> Facturas_venta_lineas_GetByFactura(string Serie, Int64 Numero)
        {
            // Serie and Numero together identify one sales invoice. The pair goes straight to the
            // lines repository rather than to Facturas_ventaRepository, and the result is the list
            // of Facturas_venta_lineas for that key.
            return new Facturas_venta_lineasRepository(this.db, this.dataManager.Variables).Facturas_venta_lineas_GetByFactura(Serie, Numero);
        }

        //Facturas Venta

        public Facturas_venta Facturas_venta_GetByIdIncludeLineas(string Serie, Int64 Numero)
        {
            // This method and Facturas_venta_GetByIdOnlyTablasFactura below use the same
            // repository and the same key but call different repository methods. Which related
            // data comes back on the entity depends on the method chosen, so pick by what the
            // caller will read from the returned Facturas_venta.
            return new Facturas_ventaRepository(this.db, this.dataManager.Variables).GetByIdIncludeLineas(Serie, Numero);
        }

        public Facturas_venta Facturas_venta_GetByIdOnlyTablasFactura(string Serie, Int64 Numero)
        {
            return new Facturas_ventaRepository(this.db, this.dataManager.Variables).Facturas_venta_GetByIdOnlyTablasFactura(Serie, Numero);
        }

        //Facturas Compra

        public Fac_compra Fac_compra_GetByIdOnlyTablasFactura(string Serie, Int64 Numero)
        {
            // Purchase counterpart of Facturas_venta_GetByIdOnlyTablasFactura, keyed the same way
            // by Serie and Numero but served by Fac_compraRepository.
            return new Fac_compraRepository(this.db, this.dataManager.Variables).Fac_compra_GetByIdOnlyTablasFactura(Serie, Numero);
        }

        //No es undao el repositorio
        //Hereda del facturas
        public List<Fac_compra_lineas> Fac_compra_lineas_GetByFactura(string Serie, Int64 Numero)
        {
            // Returns every line of one purchase invoice. To fetch a single line, use
            // Fac_compra_linea_GetBySerieNumeroLinea, which adds the line number.
            return new Fac_compra_lineasRepository(this.db, this.dataManager.Variables).Fac_compra_lineas_GetByFactura(Serie, Numero);
        }

        /// <summary>
        /// Adds an Int16 line number to the serie and numero key, so the lookup targets one
        /// Fac_compra_lineas row instead of a list. The three values reach the repository in the
        /// same order they arrive.
        /// </summary>
        public Fac_compra_lineas Fac_compra_linea_GetBySerieNumeroLinea(string serie, Int64 numero, Int16 linea)
        {
            return new Fac_compra_lineasRepository(this.db, this.dataManager.Variables).Fac_compra_linea_GetBySerieNumeroLinea(serie, numero, linea);
        }

        /// <summary>
        /// Same shape as Facturas_venta_GetByIdIncludeLineas, but for purchase invoices through
        /// Fac_compraRepository.
        /// </summary>
        public Fac_compra Fac_compra_GetByIdIncludeLineas(string Serie, Int64 Numero)
        {
            return new Fac_compraRepository(this.db, this.dataManager.Variables).GetByIdIncludeLineas(Serie, Numero);
        }

        /// <summary>
        /// Saves a batch of Facturas_venta together with the Patrones list in one repository call.
        /// This wrapper adds no error handling: an exception from the repository reaches the
        /// service caller, and whatever the repository reports in the ClsEstado wrapping a list of
        /// Int64 is returned as is.
        /// </summary>
        public ClsEstado<List<Int64>> Facturas_venta_UpdateAll(List<Facturas_venta> listFacturas, List<long> Patrones)
        {
            return new Facturas_ventaRepository(this.db, this.dataManager.Variables).Facturas_venta_UpdateAll(listFacturas, Patrones);
        }

        /// <summary>
        /// Forwards the whole filter set and inserts a fixed false between albaranes and contratos.
        /// Contratos and hojasCarga are optional and default to false, so a call that supplies only
        /// the first twelve arguments passes false for both.
        /// </summary>
        public List<DocumentosEstado> Facturas_venta_GetDocumentosEstados(string cliente, string serie, string articulo, int? centro, decimal numeroDesde, decimal numeroHasta, DateTime fechaDesde, DateTime fechaHasta, bool isVenta, bool presupuestos, bool pedidos, bool albaranes, bool contratos = false, bool hojasCarga = false)
        {
            //El false es para la variable de los abonos, que no se utiliza
            return new Facturas_ventaRepository(this.db, this.dataManager.Variables).Facturas_venta_GetDocumentosEstados(cliente, serie, articulo, centro, numeroDesde, numeroHasta, fechaDesde, fechaHasta, isVenta, presupuestos, pedidos, albaranes, false, contratos, hojasCarga);
        }

        /// <summary>
        /// Accepts any IEnumerable of FacturacionCondicion and returns an IEnumerable. The wrapper
        /// neither enumerates nor copies either sequence, so when the conditions are read and
        /// whether the result is already materialized are both decided by the repository.
        /// </summary>
        public IEnumerable<DocumentacionElectronicaInfo> Facturas_venta_GetFacturacionElectronicaInformacion(IEnumerable<FacturacionCondicion> ListCondiciones)
        {
            return new Facturas_ventaRepository(this.db, this.dataManager.Variables).Facturas_venta_GetFacturacionElectronicaInformacion(ListCondiciones);
        }

        /// <summary>
        /// Single-condition counterpart of the previous call: one FacturacionCondicion goes in and
        /// a list of VentasClienteArticulo comes back.
        /// </summary>
        public List<VentasClienteArticulo> Facturas_venta_GetVentasClienteArticulo(FacturacionCondicion condicion)
        {
            return new Facturas_ventaRepository(this.db, this.dataManager.Variables).Facturas_venta_GetVentasClienteArticulo(condicion);
        }

        #endregion

        #region FACTURAS_SIMPL_CABECERA

        /// <summary>
        /// Saves one Facturas_simpl_cabecera and passes usuario along unchanged. The returned
        /// ClsEstado is typed on the header entity.
        /// </summary>
        public ClsEstado<Facturas_simpl_cabecera> Facturas_simpl_cabecera_UpdateAll(Facturas_simpl_cabecera obj, string usuario)
        {
            return new Facturas_simpl_cabeceraRepository(this.db, this.dataManager.Variables).Facturas_simpl_cabecera_UpdateAll(obj, usuario);
        }

        /// <summary>
        /// Generates an albaran from a simplified invoice. The two trailing repository arguments
        /// are fixed at false and true here, so service callers can set only obj, usuario,
        /// fk_forma_pago and SeriePorPc and cannot change those two options.
        /// </summary>
        public ObjGlobal Facturas_simpl_cabecera_GenerateAlbaranFromFacturaSimpl(Facturas_simpl_cabecera obj, string usuario, int fk_forma_pago, string SeriePorPc)
        {
            return new Facturas_simpl_cabeceraRepository(this.db, this.dataManager.Variables).Facturas_simpl_cabecera_GenerateAlbaranFromFacturaSimpl(obj, usuario, fk_forma_pago, SeriePorPc, false, true);
        }
        #endregion

        #region MOVIMIENTOS_CAJA
        public List<Movimientos_caja> Movimientos_caja_GetByTerminalFecha(short? terminal, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            // All three filters are nullable and are passed through as given. This wrapper neither
            // checks that fechaDesde precedes fechaHasta nor fills in missing bounds.
            return new Movimientos_cajaRepository(this.db, this.dataManager.Variables).Movimientos_caja_GetByTerminalFecha(terminal, fechaDesde, fechaHasta);
        }
        #endregion

        #region CIERRES_CAJA
        public ClsEstado<Cierres_caja> Cierres_caja_UpdateAll(Cierres_caja obj)
        {
            // Saves one Cierres_caja and returns the repository's ClsEstado unchanged. Unlike the
            // simplified invoice save, no usuario is passed.
            return new Cierres_cajaRepository(this.db, this.dataManager.Variables).Cierres_caja_UpdateAll(obj);
        }
        #endregion

        #region ACTIVOS

        /// <summary>
        /// Loads an Activo by its string code through GetByIdIncludeDefault.
        /// Articulos_GetByIdIncludeDefault follows the same pattern for Articulo.
        /// </summary>
        public Activo Activos_GetByIdIncludeDefault(string codigo)
        {
            return new ActivoRepository(this.db, this.dataManager.Variables).GetByIdIncludeDefault(codigo);
        }

        #endregion

        #region ARTICULOS
        public Articulo Articulos_GetByIdIncludeDefault(string codigo)
        {
            return new ArticuloRepository(this.db, this.dataManager.Variables).GetByIdIncludeDefault(codigo);
        }

        /// <summary>
        /// Unlike the repository-based operations, pricing goes to dataManager directly. This
        /// overload returns only a decimal price, while Articulos_GetPrecioArticuloClienteTarifa
        /// also takes tarifaCliente and tarifaIvaIncluido and returns a PrecioTarifa.
        /// </summary>
        public decimal Articulos_GetPrecioArticuloCliente(string articulo, string cliente, string representante, decimal? cantidad, DateTime fecha, TipoTarifaEnum tipoTarifa)
        {
            return dataManager.Articulos_GetPrecioArticuloCliente(articulo, cliente, representante, cantidad, fecha, tipoTarifa);
        }

        /// <summary>
        /// Devuelve el precio correspondiente al cliente para el artículo en cuestión a partir de la fecha indicada.
        /// </summary>
        /// <param name="articulo">código del artículo</param>
        /// <param name="cliente">código de la persona</param>
        /// <param name="cantidad">cantidad asociada al precio</param>
        /// <param name="fecha">fecha a partir de la cual se evalua la validez de la tarifa en el dia correspondiente</param>
        /// <param name="tipoTarifa">usado para diferenciar el contexto de compra (factura de compra) venta (factura de venta), y cualquier otro</param>
        /// <returns>precio correspondiente al cliente para el artículo en cuestión</returns>
        public PrecioTarifa Articulos_GetPrecioArticuloClienteTarifa(string articulo, string cliente, string representante, decimal? cantidad, byte? tarifaCliente, DateTime fecha, TipoTarifaEnum tipoTarifa, bool? tarifaIvaIncluido)
        {
            // The nullable cantidad, tarifaCliente and tarifaIvaIncluido arguments reach
            // dataManager exactly as received, so passing null leaves the choice of behaviour to
            // dataManager. Representante is forwarded as well.
            return dataManager.Articulos_GetPrecioArticuloClienteTarifa(articulo, cliente, representante, cantidad, tarifaCliente, fecha, tipoTarifa, tarifaIvaIncluido);
        }

        /// <summary>
        /// Devuelve en descuento para el artículo del cliente aplicado en función de los datos env¡viados por parámetros
        /// </summary>
        /// <param name="SerieTipoDocOrigen">Serie del tipo (factura venta, factura compra, etc..)</param>
        /// <param name="articulo">código del artículo</param>
        /// <param name="cliente">código de la persona</param>
        /// <param name="fecha">fecha a partir de la cual se evalua la validez del descuento en el dia correspondiente</param>
        /// <param name="tipoTarifa">usado para diferenciar el contexto de compra (factura de compra) venta (factura de venta), y cualquier otro</param>
        /// <returns>Devueve la clase @DescuentosDTO relacionada con el descuento(s) aplicado(s)</returns>
        public DescuentosDTO Articulos_GetDescuentoArticuloCliente(string SerieTipoDocOrigen, string articulo, string cliente, DateTime fecha, TipoTarifaEnum tipoTarifa)
        {
            // The service name is singular, but the call goes to
            // Articulos_GetDescuentosPorArticuloClienteFecha. SerieTipoDocOrigen is passed first,
            // matching the order dataManager expects.
            return dataManager.Articulos_GetDescuentosPorArticuloClienteFecha(SerieTipoDocOrigen, articulo, cliente, fecha, tipoTarifa);
        }

        public Articulo Articulos_GetByAuxCodigo(string auxCodigo)
        {
            // Finds an Articulo by auxCodigo instead of by its codigo. The same kind of lookup
            // exists for Movimiento further down.
            return new ArticuloRepository(this.db, this.dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }

        /// <summary>
        /// Selecciona un conjunto de artículos a partir de la lista de códigos de artículo
        /// </summary>
        /// <param name="codigosArticulo"></param>
        public List<Articulo> Articulos_GetByIds(List<String> codigosArticulo)
        {
            return new ArticuloRepository(this.db, this.dataManager.Variables).Articulos_GetByIds(codigosArticulo);
        }

        /// <summary>
        /// Selecciona un conjunto de artículos a partir de la lista de códigos de artículo
        /// </summary>
        /// <param name="codigosArticulo"></param>
        public List<V_ArticulosNombre> V_ArticulosNombre_GetByIds(List<String> codigosArticulo)
        {
            // Takes the same input as Articulos_GetByIds and uses the same ArticuloRepository, but
            // returns V_ArticulosNombre rows instead of Articulo entities.
            return new ArticuloRepository(this.db, this.dataManager.Variables).V_ArticulosNombre_GetByIds(codigosArticulo);
        }

        public decimal Articulo_GetPesoTeoricoById(string codigo)
        {
            // Returns a decimal straight from the repository. How a missing codigo is reported is
            // left to ArticuloRepository, since the wrapper adds no check.
            return new ArticuloRepository(this.db, this.dataManager.Variables).Articulo_GetPesoTeoricoById(codigo);
        }
        #endregion

        #region ASIENTOS

        public bool Asientos_cuentas_contables_ExistsCodigo(string codigo)
        {
            // Returns the repository's bool from ExistsCodigo unchanged.
            return new Asientos_cuentas_contablesRepository(this.db, this.dataManager.Variables).ExistsCodigo(codigo);
        }

        public bool HasAsientoReferences(short idAsiento)
        {
            // Takes a short idAsiento and asks dataManager, not a repository, through
            // HasAsientoReferences.
            return dataManager.HasAsientoReferences(idAsiento);
        }


        #region BUSQUEDAS
        public string GetValoresAsientos(string sqlOperacion, char tipo, DateTime fechaInicio, DateTime fechaFin, short? codigoReparto)
        {
            // Passes sqlOperacion and tipo unchanged to the repository, along with the date range
            // and the optional codigoReparto. The result comes back as one string.
            return new Asientos_lineaRepository(this.db, this.dataManager.Variables).GetValoresAsientos(sqlOperacion, tipo, fechaInicio, fechaFin, codigoReparto);
        }

        public Asientos_linea Asientos_Linea_GetByIdIncludesTotal(Guid id)
        {
            return new Asientos_lineaRepository(this.db, this.dataManager.Variables).Asientos_Linea_GetByIdIncludesTotal(id);
        }

        public bool Asientos_cartera_ExistsNumAsiento(short codigoEjercicio, decimal numeroAsiento)
        {
            // Checks numeroAsiento within one codigoEjercicio through Asientos_cabeceraRepository.
            // The number is typed as a decimal, not an integer type.
            return new Asientos_cabeceraRepository(this.db, this.dataManager.Variables).Asientos_cartera_ExistsNumAsiento(codigoEjercicio, numeroAsiento);
        }

        public List<cartera_vencimientos> cartera_vencimientos_GetByIdListIncludes(List<Guid> listIds)
        {
            // Loads cartera_vencimientos for a list of Guids. The list, including an empty one, is
            // passed on as is.
            return new cartera_vencimientosRepository(this.db, this.dataManager.Variables).cartera_vencimientos_GetByIdListIncludes(listIds);
        }

        public ClsEstado<Asientos_linea> Asientos_linea_Update_Contrapartida(Asientos_linea Entitat, Asientos_linea Contrapartida)
        {
            // Hands the Asientos_linea and its Contrapartida to the repository in a single call.
            // The returned ClsEstado wraps an Asientos_linea.
            return new Asientos_lineaRepository(this.db, this.dataManager.Variables).Asientos_linea_Update_Contrapartida(Entitat, Contrapartida);
        }

        public List<V_AsientosCabecera> V_AsientosCabecera_GetByCuenta(out decimal saldoAnterior, out decimal saldoActual, string codigoCuenta, DateTime desde, DateTime hasta)
        {
            // The two out parameters are assigned by the repository call, so saldoAnterior and
            // saldoActual come back alongside the list of V_AsientosCabecera for codigoCuenta
            // between desde and hasta.
            return new Asientos_lineaRepository(this.db, this.dataManager.Variables).V_AsientosCabecera_GetByCuenta(out saldoAnterior, out saldoActual, codigoCuenta, desde, hasta);
        }
        #endregion

        #region BALANCE
        public List<LineaBalance> Asientos_Lineas_GetBalance(DateTime fechaInicioDetalle, DateTime fechaFinDetalle, DateTime fechaInicioAcumulado, DateTime fechaFinAcumulado)
        {
            // Takes two separate date ranges and hands all four dates to the repository in a fixed
            // order: fechaInicioDetalle, fechaFinDetalle, fechaInicioAcumulado, fechaFinAcumulado.
            return new Asientos_lineaRepository(this.db, this.dataManager.Variables).Asientos_Lineas_GetBalance(fechaInicioDetalle, fechaFinDetalle, fechaInicioAcumulado, fechaFinAcumulado);
        }
        #endregion

        #region ASIENTOS_CODIGOS_REPARTO
        public short? Asientos_codigos_reparto_GetByProyecto(string codigoProyecto)
        {
            // Returns a short? straight from the repository. This wrapper passes a null through
            // unchanged, so callers need to handle it. Asientos_codigos_reparto_GetByPersona below
            // behaves the same way for a persona code.
            return new Asientos_codigos_repartoRepository(this.db, this.dataManager.Variables).Asientos_codigos_reparto_GetByProyecto(codigoProyecto);
        }

        public short? Asientos_codigos_reparto_GetByPersona(string codigoPersona)
        {
            return new Asientos_codigos_repartoRepository(this.db, this.dataManager.Variables).Asientos_codigos_reparto_GetByPersona(codigoPersona);
        }
        #endregion
        #endregion

        #region VENCIMIENTOS

        public List<Globales.ClasesGlobales.Vencimientos.VencimientoDTO> cartera_vencimientos_GetDTOByFechaInicioFechaFin(bool CobradoPagado, DateTime fechaInicio, DateTime fechaFin, DateTime FechaInicioPrevision)
        {
            // The return type is the fully qualified VencimientoDTO list. CobradoPagado and all
            // three dates, including FechaInicioPrevision, go to the repository unchanged.
            return new cartera_vencimientosRepository(this.db, this.dataManager.Variables).cartera_vencimientos_GetDTOByFechaInicioFechaFin(CobradoPagado, fechaInicio, fechaFin, FechaInicioPrevision);
        }
        #endregion

        #region DOCUMENTACION



        public bool Documentacion_tipos_ExistsCodigo(Int16 codigo)
        {
            return new Documentacion_tiposRepository(this.db, this.dataManager.Variables).ExistsCodigo(codigo);
        }


        /// <summary>
        /// Reads the size of a file on the machine running the service, not on the client, and a
        /// relative fileName resolves against the service process's current directory. If the file
        /// exists, its length in bytes is returned, so a 2048-byte file gives 2048. If it does not
        /// exist, or fileName names a directory, the result is Int64.MinValue. An invalid path
        /// makes the FileInfo constructor throw, and that exception is not caught here.
        /// </summary>
        public Int64 GetBytesFileInfo(string fileName)
        {
            FileInfo fi = new FileInfo(fileName);
            if (fi.Exists)
                return fi.Length;

            // No real file length is negative, so Int64.MinValue cannot be mistaken for a size.
            // Callers must test for it before treating the value as a byte count.
            return Int64.MinValue;
        }

        public List<Documentacion> Documentacion_GetByIdCliente(string codigo)
        {
            // Returns the Documentacion rows for one client codigo through
            // DocumentacionRepository.
            return new DocumentacionRepository(this.db, this.dataManager.Variables).Documentacion_GetByIdCliente(codigo);
        }

        public ClsEstado<Documentacion> Documentacion_UpdateClienteArticulo(Documentacion objCliente, Documentacion objArticulo)
        {
            // Saves the client and article Documentacion records together in one call. The
            // ClsEstado is typed on Documentacion.
            return new DocumentacionRepository(this.db, this.dataManager.Variables).UpdateClienteArticulo(objCliente, objArticulo);
        }

        public ClsEstado<object> Documentacion_GenerateDocumentacionFromFiles()
        {
            // Takes no arguments, so which files are read is decided entirely inside
            // DocumentacionRepository. The outcome is a ClsEstado of object.
            return new DocumentacionRepository(this.db, this.dataManager.Variables).Documentacion_GenerateDocumentacionFromFiles();
        }

        public ClsEstado<object> Documentacion_DeleteDocumentacionFromDate(DateTime date)
        {
            // Passes date to the repository's delete and returns its ClsEstado of object as the
            // report of the outcome.
            return new DocumentacionRepository(this.db, this.dataManager.Variables).Documentacion_DeleteDocumentacionFromDate(date);
        }

        public List<V_Documentacion> Documentacion_GetDocumentacionGeneral()
        {
            return new DocumentacionRepository(this.db, this.dataManager.Variables).Documentacion_GetDocumentacionGeneral();
        }

        #endregion

        #region IMPORTACIONESOLIPSOFAC

        #endregion

        #region MOVIMIENTOS TEMPORALES

        public bool Movimientos_temporales_DeleteAllByTipus(string serieTipoDoc, string usuario)
        {
            // Calls DeleteAllByTipus with serieTipoDoc and usuario and returns its bool.
            return new Movimientos_temporalesRepository(this.db, this.dataManager.Variables).DeleteAllByTipus(serieTipoDoc, usuario);
        }

        #endregion

        #region TAGS

        public List<Campos_usuario> Campos_usuario_GetAllIncludesByTipo(byte cliente_articulo)
        {
            // Cliente_articulo is a byte selector passed straight through. The wrapper does not
            // validate its value.
            return new Campos_usuarioRepository(this.db, this.dataManager.Variables).Campos_usuario_GetAllIncludesByTipo(cliente_articulo);
        }



        #endregion

        #region TAGS_DESCRIPCIONES
        public List<String> Tags_descripciones_GetAllDesc()
        {
            // The service name says GetAllDesc, while the repository method is
            // Tags_descripciones_GetDesc. The list holds plain strings, not entities.
            return new Tags_descripcionesRepository(this.db, this.dataManager.Variables).Tags_descripciones_GetDesc();
        }

        public List<V_Personas> Tags_GetPersonasByTag(string tag, string CodigoRepresentanteConectado)
        {
            // The connected representante's code is handed to the repository alongside the tag.
            return new Tags_descripcionesRepository(this.db, this.dataManager.Variables).Tags_GetPersonasByTag(tag, CodigoRepresentanteConectado);
        }

        public List<V_ArticulosNombre> Tags_GetArticulosByTag(string tag)
        {
            // Article counterpart of Tags_GetPersonasByTag, with no representante argument.
            return new Tags_descripcionesRepository(this.db, this.dataManager.Variables).Tags_GetArticulosByTag(tag);
        }
        #endregion

        #region V_PERSONAS

        public List<V_Personas> V_Personas_GetByIds(List<string> codigosPersona)
        {
            return new V_PersonasRepository(this.db, this.dataManager.Variables).V_Personas_GetByIds(codigosPersona);
        }

        public List<V_Personas> PersonasNombre_GetByTipoPersona(TipoPersona tipoPersona)
        {
            // The service name PersonasNombre_GetByTipoPersona maps to V_Personas_GetByTipoPersona
            // and returns V_Personas rows.
            return new V_PersonasRepository(this.db, this.dataManager.Variables).V_Personas_GetByTipoPersona(tipoPersona);
        }
        #endregion


        #region MOVIMIENTOSN43
        public ClsEstado<Control_importaciones_N43> Control_importaciones_N43_UpdateAll(List<Control_importaciones_N43> listImportaciones)
        {
            // Saves a whole list of Control_importaciones_N43 in one call, while the ClsEstado
            // that comes back is typed on a single Control_importaciones_N43.
            return new Control_importaciones_N43Repository(this.db, this.dataManager.Variables).Control_importaciones_N43_UpdateAll(listImportaciones);
        }

        #region IMPUESTOS

        #endregion

        #region RELACIONES_CONCEPTOS_PROPIOS_BANCO
        public bool Relacion_Conceptos_propios_banco_ExistsRelacion(Int64 Id, string fkEntidad, Int16 fkConcepto, string idConceptoBanco)
        {
            // The Int64 Id is sent to ExistsRelacion together with fkEntidad, fkConcepto and
            // idConceptoBanco, in that order.
            return new Relacion_Conceptos_propios_bancoRepository(this.db, this.dataManager.Variables).ExistsRelacion(Id, fkEntidad, fkConcepto, idConceptoBanco);
        }


        #endregion


        public List<V_MovimientosN43Descripciones> Movimientos_N43_GetByEntidad(string entidad, bool isAutomatic)
        {
            // Passes isAutomatic to GetByEntidad alongside entidad. The results are
            // V_MovimientosN43Descripciones rows.
            return new Movimientos_N43Repository(this.db, this.dataManager.Variables).GetByEntidad(entidad, isAutomatic);
        }

        public ClsEstado<Movimientos_N43> UpdateMovimientoVencimientos(Movimientos_N43 n43, cartera_pagos p, Asientos_cabecera c)
        {
            // Hands the Movimientos_N43, a cartera_pagos and an Asientos_cabecera to the
            // repository together in one call. The ClsEstado wraps the Movimientos_N43.
            return new Movimientos_N43Repository(this.db, this.dataManager.Variables).UpdateMovimientoVencimientos(n43, p, c);
        }
        #endregion


        #region ESTADISTICAS
        public Dictionary<string, decimal?> Facturas_venta_GetArticulosEstadisticaByCliente(string cliente)
        {
            // Served by Facturas_venta_lineasRepository rather than the invoice repository. The
            // dictionary is keyed by string and its decimal? values can be null.
            return new Facturas_venta_lineasRepository(this.db, this.dataManager.Variables).Facturas_venta_GetArticulosEstadisticaByCliente(cliente);
        }

        public List<VentasInforme> VentasInforme_GetByMes(int month)
        {
            // Month goes to dataManager as an int with no range check here, so a value such as 0
            // or 13 reaches dataManager unchanged. Estadisticas_GetPeriodicidadClientes below
            // forwards its month the same way.
            return dataManager.VentasInforme_GetByMes(month);
        }

        public List<PeriodicidadClientes> Estadisticas_GetPeriodicidadClientes(int month)
        {
            return this.dataManager.Estadisticas_GetPeriodicidadClientes(month);
        }

        #endregion


        #region INVENTARIOS

        public bool Inventario_cabecera_ExistsSerieNumero(Guid id, string serie, Int64 numero)
        {
            // Passes the Guid id together with serie and numero to the repository's existence
            // check.
            return new Inventario_cabeceraRepository(this.db, this.dataManager.Variables).Inventario_cabecera_ExistsSerieNumero(id, serie, numero);
        }

        public Inventario_cabecera Inventario_cabecera_GetByIdIncludesAll(Guid codigo)
        {
            return new Inventario_cabeceraRepository(this.db, this.dataManager.Variables).Inventario_cabecera_GetByIdIncludesAll(codigo);
        }

        public void Inventario_GetCantidadTeorica(DateTime fecha, ref List<InventarioStock> lista)
        {
            // The result comes back through the ref list. The repository receives a reference to
            // the caller's variable and may fill the existing list or replace it, and either way
            // the caller sees the outcome after the call, since the method itself returns nothing.
            new Inventario_cabeceraRepository(this.db, this.dataManager.Variables).Inventario_GetCantidadTeorica(fecha, ref lista);
        }
        #endregion


        #region MOVIMIENTOS

        public List<Movimiento> Movimientos_GetByTipoMovimientoNumero(string tipoMov, Int64 numero)
        {
            // The service method says TipoMovimientoNumero and calls
            // GetMovimientosByTipoMovNumero, passing tipoMov and numero in that order.
            return new MovimientoRepository(this.db, this.dataManager.Variables).GetMovimientosByTipoMovNumero(tipoMov, numero);
        }


        #region DELETES

        public void Movimientos_DeleteByTipoMovimientoSerieNumero(string serieTipoDoc, string tipoMov, Int64 numero)
        {
            // This.db is passed both to the repository constructor and as the first argument of
            // BorraMovimientosByTipoMovSerieNumero, so the delete receives the same context the
            // repository was built on. The method returns void, so the caller gets no count or
            // status back.
            new MovimientoRepository(this.db, this.dataManager.Variables).BorraMovimientosByTipoMovSerieNumero(this.db, serieTipoDoc, tipoMov, numero);
        }
        #endregion


        /// <summary>
        /// devuelve un movimiento de stock que no está previamente afectado por stock
        /// </summary>
        /// <param name="auxCodigo"></param>
        /// <returns></returns>
        public Movimiento Movimientos_GetByAuxCodigo(string auxCodigo)
        {
            return new MovimientoRepository(this.db, this.dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }


        public Int32? Movimientos_GetNumeroLineaLibre(string tipoMov)
        {
            // The Int32? result is passed on as is, including a null.
            return new MovimientoRepository(this.db, this.dataManager.Variables).GetNumeroLineaLibre(tipoMov);
        }

        public List<V_Movimientos> V_Movimientos_GetByLote(string lote)
        {
            // Returns the movements for one lote as V_Movimientos rows.
            return new MovimientoRepository(this.db, this.dataManager.Variables).V_Movimientos_GetByLote(lote);
        }

        //Obtiene arbol padre-hijo recursivamente tiene un maximo de niveles para trazar y no consumir recursos
        public List<MovimientoIterativo> V_Movimientos_GetIteracionBottomUpById(Guid id, int maxNiveles)
        {
            // Calls the Ordered variant of the repository method. maxNiveles is not checked here,
            // so zero or negative values reach the repository unchanged.
            return new MovimientoRepository(this.db, this.dataManager.Variables).V_Movimientos_GetIteracionBottomUpOrderedById(id, maxNiveles);
        }

        //Obtiene arbol hijo-padre recursivamente tiene un maximo de niveles para trazar y no consumir recursos
        public List<MovimientoIterativo> V_Movimientos_GetIteracionTopDownById(Guid id, int maxNiveles)
        {
            // Same inputs and MovimientoIterativo result as the bottom-up method, but calls the
            // TopDown Ordered variant.
            return new MovimientoRepository(this.db, this.dataManager.Variables).V_Movimientos_GetIteracionTopDownOrderedById(id, maxNiveles);
        }


        /// <summary>
        /// Obtiene las existencias por artículo global
        /// </summary>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public List<ExistenciasArticuloFecha> Movimientos_GetExistenciasArticuloFecha(DateTime fecha)
        {
            return new MovimientoRepository(this.db, this.dataManager.Variables).Movimientos_GetExistenciasArticuloFecha(fecha);
        }


        public List<ExistenciasArticuloFechaLote> Movimientos_GetListExistenciasArticuloFechaLote(string codigoArticulo, DateTime fecha, int? fkCentro)
        {
            // FkCentro is nullable and is passed as is, so a null centro reaches the repository
            // unchanged alongside codigoArticulo and fecha.
            return new MovimientoRepository(this.db, this.dataManager.Variables).Movimientos_GetListExistenciasArticuloFechaLote(codigoArticulo, fecha, fkCentro);
        }


        public List<ExistenciasArticuloFechaLoteMovimiento> Movimientos_GetMovimientosArticuloLoteFecha(int? fk_centro, string Fk_almacen, string lote, string Fk_articulo, DateTime fechaHasta)
        {
            // The arguments fk_centro, Fk_almacen, lote, Fk_articulo and fechaHasta map to the
            // repository call one for one, in the same order.
            return new MovimientoRepository(this.db, this.dataManager.Variables).Movimientos_GetMovimientosArticuloLoteFecha(fk_centro, Fk_almacen, lote, Fk_articulo, fechaHasta);
        }

        /// <summary>
        /// Obtiene todos los movimientos del género hasta la fecha específicada
        /// para MovimientoConsolidadoResumen
        /// </summary>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public List<ExistenciasPmpArticuloLote> V_movimientos_GetEstocPmpAFecha(DateTime fecha)
        {
            // Built with this.Variables instead of the dataManager.Variables used by most
            // operations here. Its element type, ExistenciasPmpArticuloLote, is the one
            // V_movimientos_CierreMovimientos accepts.
            return new MovimientoRepository(this.db, this.Variables).V_movimientos_GetEstocPmpAFecha(fecha);
        }

        /// <summary>
        /// Inicia el proceso de cierre de movimientos de stock.
        /// </summary>
        /// <returns></returns>
        public ObjGlobal V_movimientos_CierreMovimientos(DateTime fechaCierre, List<ExistenciasPmpArticuloLote> listExistenciasPmp)
        {
            // The service name says Cierre, while the repository method is
            // V_movimientos_ConsolidacionMovimientos. FechaCierre and listExistenciasPmp are
            // passed unchanged, so a list from V_movimientos_GetEstocPmpAFecha can be handed
            // straight in. Like that method, it builds its repository with this.Variables.
            return new MovimientoRepository(this.db, this.Variables).V_movimientos_ConsolidacionMovimientos(fechaCierre, listExistenciasPmp);
        }

        #endregion


        #region PRODUCTORE

        public Productore Productore_GetByIdPersonaExterno(Int32 idFinca, string tipoSeccion, string codigoExterno)
        {
            // The public name says ByIdPersonaExterno, but the repository method is
            // GetByIdExterno. IdFinca, tipoSeccion and codigoExterno go through in that order.
            return new ProductoreRepository(this.db, this.dataManager.Variables).GetByIdExterno(idFinca, tipoSeccion, codigoExterno);
        }
        #endregion


        #region FINCAS
        public Finca Fincas_GetByIdFinca(string idFinca)
        {
            // Takes idFinca as a string, while Fincas_Existe and Fincas_GetByIdIncludesTotal take
            // an int code.
            return new FincaRepository(this.db, this.dataManager.Variables).Finca_GetByIdFinca(idFinca);
        }



        #region FINCASCULTIVOS
        public Fincas_cultivos Fincas_cultivos_GetByIdFincaParcela(int idFinca, int idParcela)
        {
            // Looks up one Fincas_cultivos by the idFinca and idParcela pair.
            return new Fincas_cultivosRepository(this.db, this.dataManager.Variables).GetByIdFincaParcela(idFinca, idParcela);
        }

        public Fincas_cultivos Fincas_cultivos_GetByIDFincaArticuloDesdeFecha(int idFinca, string articulo, DateTime desdefecha)
        {
            // Keys the crop lookup by finca, articulo and a desdefecha instead of by parcela.
            return new Fincas_cultivosRepository(this.db, this.dataManager.Variables).GetByIDFincaArticuloDesdeFecha(idFinca, articulo, desdefecha);
        }
        #endregion

        #region FINCAS_PARCELAS
        public bool Fincas_parcelas_Existe(int idFinca, int idParcela)
        {
            // Existence check for the idFinca and idParcela pair through
            // Fincas_parcelasRepository, returned unchanged.
            return new Fincas_parcelasRepository(this.db, this.dataManager.Variables).Existe(idFinca, idParcela);
        }
        #endregion
        public bool Fincas_Existe(int idFinca)
        {
            return new FincaRepository(this.db, this.dataManager.Variables).Existe(idFinca);
        }

        public Finca Fincas_GetByIdIncludesTotal(int codigo)
        {
            return new FincaRepository(this.db, this.dataManager.Variables).Finca_GetByIdIncludesTotal(codigo);
        }

        public List<FincasParcelasCombo> Fincas_parcelas_Combo_GetByIdFinca(Int32 codigoFinca)
        {
            // Parcelas for the combo come through FincaRepository, not Fincas_parcelasRepository.
            // The same holds for Fincas_parcelas_getByFinca below.
            return new FincaRepository(this.db, this.dataManager.Variables).Fincas_parcelas_Combo_GetByIdFinca(codigoFinca);
        }

        public List<FincasCombo> Fincas_GetAllCombo()
        {
            return new FincaRepository(this.db, this.dataManager.Variables).Fincas_GetAllCombo();
        }

        public List<V_FincasProductoresDescripciones> V_FincasProductoresDescripciones_GetBySeccion(int codigoSeccion)
        {
            // Filters the V_FincasProductoresDescripciones view by an int codigoSeccion.
            return new FincaRepository(this.db, this.dataManager.Variables).V_FincasProductoresDescripciones_GetBySeccion(codigoSeccion);
        }

        public List<Fincas_parcelas> Fincas_parcelas_getByFinca(Int32 CodigoFinca)
        {
            return new FincaRepository(this.db, this.dataManager.Variables).Fincas_parcelas_getByFinca(CodigoFinca);
        }
        #endregion



        #region PLANTILLAS LIQUIDACIONES

        public bool Plantillas_liquidacion_ExistsPrecioBase(int seccion, int campanya, string articulo)
        {
            // Existence check for a base price keyed by seccion, campanya and articulo, in that
            // order.
            return new Plantilla_precios_liquidacionRepository(this.db, this.dataManager.Variables).Plantillas_liquidacion_ExistsPrecioBase(seccion, campanya, articulo);
        }
        #endregion

        #region ALBARANES

        public List<Alb_venta_lineas> Alb_venta_lineas_GetBySerieNumero(string Serie, Int64 Numero)
        {
            // Returns all lines of one albaran by Serie and Numero through
            // Alb_venta_lineasRepository.
            return new Alb_venta_lineasRepository(this.db, this.dataManager.Variables).Alb_venta_lineas_GetBySerieNumero(Serie, Numero);
        }

        public Alb_venta Alb_venta_GetByIdIncludeLineas(string Serie, Int64 Numero)
        {
            return new Alb_ventaRepository(this.db, this.dataManager.Variables).Alb_venta_GetByIdIncludeLineas(Serie, Numero);
        }

        public Alb_venta_lineas Alb_venta_linea_GetBySerieNumeroLinea(string serie, Int64 numero, Int16 linea)
        {
            // Adds an Int16 line number to the key to select a single Alb_venta_lineas row.
            return new Alb_venta_lineasRepository(this.db, this.dataManager.Variables).Alb_venta_linea_GetBySerieNumeroLinea(serie, numero, linea);
        }

        public List<Alb_venta_lineas> Alb_venta_lineas_GetByIds(List<Guid> listIds)
        {
            // Lines selected by a list of Guids are read through Alb_ventaRepository, unlike the
            // Serie and Numero lookups above, which use Alb_venta_lineasRepository.
            return new Alb_ventaRepository(this.db, this.dataManager.Variables).Alb_venta_lineas_GetByIds(listIds);
        }
        #endregion

    }
}

/*
 * Turns a requested listing or report type into the matching data query and returns its result.
 * GetDatasetByCondiciones switches on a ListadosEnum value and reads the ObjGlobal argument in
 * whatever shape that listing needs: a single condition, a list of conditions, a Guid, a string, a
 * list of ids, or nothing at all. It then hands that value to a repository built from the class's
 * db and dataManager.Variables, or to dataManager directly, and returns the DataSet as is.
 * GetDatasetByListaClaves and ListaVMovimientos_GetByOperacionEspecial follow the same pattern for
 * one case each, and Escandallo_ValidaLineaParaAñadir passes its arguments straight to a
 * repository.
 */
using System;
using System.Collections.Generic;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using Globales.ClasesGlobales.Inventario;

namespace AgrocoopServiceNetTcp
{
    using System.ServiceModel;
    using System.Data;
    using GlobalesServicios;

    public partial class AgrocoopService
    {
        #region Listados

        #region DataSet

        /// <summary>
        /// Maps every supported listing type to one query. Each case reads obj with the generic
        /// type that listing expects, so the type the client packed into obj must match the type
        /// named in that case's DeSerializa call. The shapes vary from case to case, even for
        /// similar listings: FacturasVenta takes one Condicion, while FacturasListado takes a
        /// List&lt;FacturacionCondicion&gt;. Each case creates a new repository for the call, and
        /// none is reused between cases. The DataSet the repository or dataManager builds is
        /// returned unchanged. Values not named in the switch end at the default, which throws.
        /// </summary>
        public DataSet GetDatasetByCondiciones(ListadosEnum tipo, ObjGlobal obj)
        {
            // Every case body ends in a return or a throw, so no case falls through and nothing
            // runs after the switch. Where several labels are stacked over one body, those listing
            // types receive identical data for the same payload.
            switch (tipo)
            {
                case ListadosEnum.DatasetLcc:
                    {
                        var repositorio = new Ps_calidadRepository(db, dataManager.Variables);
                        // This expects a single Condicion, not a list; the repository is the one
                        // that interprets its fields for the quality listing.
                        var condicion = obj.DeSerializa<Condicion>();
                        var resultado = repositorio.GetDataSetPsCalidad(condicion);
                        return resultado;
                    }
                case ListadosEnum.BoletinAnalisis:
                    {
                        // The payload here is a bare Guid identifying the file, not a condition
                        // object, and the query goes to dataManager without a repository.
                        var idExpediente = obj.DeSerializa<Guid>();
                        var resultado = dataManager.EXPEDIENTES_BOLETIN_ANALISIS_GET_DATASET(idExpediente);
                        return resultado;
                    }
                case ListadosEnum.FichaHistorialAnalisis:
                    {
                        // This reads the same Guid and calls the same dataManager method as
                        // BoletinAnalisis, so both listing types get the same DataSet for the same
                        // id.
                        var idExpediente = obj.DeSerializa<Guid>();
                        var resultado = dataManager.EXPEDIENTES_BOLETIN_ANALISIS_GET_DATASET(idExpediente);
                        return resultado;
                    }
                case ListadosEnum.RegistroProductores:
                    {
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        // obj is passed through whole, without DeSerializa, so the repository
                        // decides how to read the payload for the producers register.
                        var resultado = repositorio.GetDatasetRegistroProductores(obj);
                        return resultado;
                    }
                case ListadosEnum.RegistroEnvasadores:
                    {
                        // The payload is read as a plain string, and its meaning as a filter is
                        // left to the repository.
                        var texto = obj.DeSerializa<string>();
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetRegistroEnvasadores(texto);
                        return resultado;
                    }
                case ListadosEnum.RegistroReexpedidores:
                    {
                        //objGlobal no se utiliza
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        // obj is never dereferenced in this case or in CensoEntidades, so a null
                        // payload is accepted for both and the result depends only on what the
                        // repository returns.
                        var resultado = repositorio.GetDatasetCensoTerceros();
                        return resultado;
                    }
                case ListadosEnum.CensoEntidades:
                    {
                        //objGlobal no se utiliza
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetCensoEntidades();
                        return resultado;
                    }
                case ListadosEnum.InformeFotoEmpresa:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        // Like InformeProduccion, this goes to dataManager with the deserialized
                        // Condicion rather than through a repository.
                        var resultado = dataManager.GetDataSetInformeFotoEmpresa(condicion);
                        return resultado;
                    }
                case ListadosEnum.FacturasCompra:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new Fac_compraRepository(db, dataManager.Variables);
                        // This takes a single Condicion; FacturasListadoCompra and
                        // FacturasListadoCompraDiario use the same repository type but expect a
                        // List<FacturacionCondicion>.
                        var resultado = repositorio.GetDatasetByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.FacturasVenta:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new Facturas_ventaRepository(db, dataManager.Variables);
                        // This takes one Condicion, while the other invoice listings on
                        // Facturas_ventaRepository further down expect a
                        // List<FacturacionCondicion>.
                        var resultado = repositorio.GetDatasetByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.Copage:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new CopageRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.OpComponentesLotesReales:
                    {
                        // This takes a list of ProduccionCondicion, whereas DiarioTraspasos below
                        // takes a single ProduccionCondicion.
                        List<ProduccionCondicion> condiciones = obj.DeSerializa<List<ProduccionCondicion>>();
                        var repositorio = new OpRepository(db, dataManager.Variables);
                        var resultado = repositorio.Op_GetDatasetV_OpComponentesLotesRealesByCondicion(condiciones);
                        return resultado;
                    }
                case ListadosEnum.InformeProduccion:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var resultado = dataManager.GetDataSet_InformeProduccion(condicion);
                        return resultado;
                    }
                case ListadosEnum.DiarioTraspasos:
                    {
                        // A single ProduccionCondicion is expected here, not a list, and it goes
                        // to dataManager rather than OpRepository.
                        var condicion = obj.DeSerializa<ProduccionCondicion>();
                        var resultado = dataManager.Traspasos_GetDataSet_DiarioTraspasos(condicion);
                        return resultado;
                    }
                case ListadosEnum.DiarioRetenciones:
                    {
                        // The retentions journal reads a single FacturacionCondicion, unlike the
                        // invoice journals that take a list of them.
                        var condicion = obj.DeSerializa<FacturacionCondicion>();
                        var resultado = dataManager.GetDataSetDiarioRetenciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.InformeIncidencias:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        // The clock-in cases that follow all read one Condicion and build a
                        // V_FichajesRepository. Only the repository method differs, so a new
                        // clock-in report is added by choosing which method to call.
                        var repositorio = new V_FichajesRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSet_Informe_Incidencias(condicion);
                        return resultado;
                    }
                case ListadosEnum.FichajesInformeTrabajador:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new V_FichajesRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSet_Informe_Trabajador(condicion);
                        return resultado;
                    }
                // Both labels run one body, so the users report and the clock-in sheet get the
                // same DataSet for the same Condicion.
                case ListadosEnum.FichajesInformeUsuarios:
                case ListadosEnum.FichajHojaFichajes:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new V_FichajesRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetHojasFichajes(condicion);
                        return resultado;
                    }
                case ListadosEnum.FichajHojaFichajesPlanificacionAusencias:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new V_FichajesRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetHojasFichajesPlanificacionAusencias(condicion);
                        return resultado;
                    }
                case ListadosEnum.FichajesInformeNumPerfiles:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new V_FichajesRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSet_FICHAJES_INFORME_NUM_PERFILES(condicion);
                        return resultado;
                    }
                case ListadosEnum.CalidadAlbLiqLin:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        // The long repository name stands as it is; this case reads one Condicion
                        // and returns whatever the repository's condition query produces.
                        var repositorio = new V_AlbLiqLinParametrosFijosSociosColumnasRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.GeneralPaises:
                    {
                        // The country list ignores obj completely, so a null or empty payload is
                        // accepted and every call gets the same unfiltered query.
                        var repositorio = new PaisRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataset();
                        return resultado;
                    }
                case ListadosEnum.CalidadIncidencias:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new V_IncidenciasDescripcionesRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.CalidadOp:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new V_OpRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.ContratosCompraLineas:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new ContratosCompraLineaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.ContratosVentaLineas:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new ContratosVentaLineaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.PrevisionesVentaLineas:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new V_PrevisionesLineasRepository(db, dataManager.Variables);
                        // Forecast lines take a single Condicion here, while the forecast journals
                        // further down take a List<FacturacionCondicion> plus a fixed sales or
                        // purchase direction.
                        var resultado = repositorio.GetDatasetPrevisionesVentaLineasByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.AlbarVentaLineas:
                    {
                        var condicion = obj.DeSerializa<Condicion>();
                        var repositorio = new Alb_venta_lineasRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.ArticulosControlMovimientos:
                    {
                        // This is one of the two ArticulosCondicion cases; ArticulosControlTarifas
                        // reads the same type but calls a different method on ArticuloRepository.
                        var condicion = obj.DeSerializa<ArticulosCondicion>();
                        var repositorio = new ArticuloRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetV_ArticulosNombreByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.PersonasControlMovimientos:
                    {
                        // This case and the five person listings after it all read
                        // PersonasCondicion and use PersonaRepository. They differ only in the
                        // repository method, so one condition object filled by the client serves
                        // any of them.
                        var condicion = obj.DeSerializa<PersonasCondicion>();
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetV_PersonasByCondiciones(condicion);
                        return resultado;
                    }
                case ListadosEnum.LibroSocios:
                    {
                        var condicion = obj.DeSerializa<PersonasCondicion>();
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetLibroSocios(condicion);
                        return resultado;
                    }
                case ListadosEnum.FichaPersona:
                    {
                        var condicion = obj.DeSerializa<PersonasCondicion>();
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetFichaPersona(condicion);
                        return resultado;
                    }
                case ListadosEnum.Representantes:
                    {
                        var condicion = obj.DeSerializa<PersonasCondicion>();
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetRepresentantes(condicion);
                        return resultado;
                    }
                case ListadosEnum.ClientesPorRepresentante:
                    {
                        var condicion = obj.DeSerializa<PersonasCondicion>();
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetClientesPorRepresentante(condicion);
                        return resultado;
                    }
                case ListadosEnum.EtiquetasPersonas:
                    {
                        var condicion = obj.DeSerializa<PersonasCondicion>();
                        var repositorio = new PersonaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetEtiquetasPersona(condicion);
                        return resultado;
                    }
                case ListadosEnum.ArticulosControlTarifas:
                    {
                        // Article tariffs reuse the ArticulosCondicion shape of
                        // ArticulosControlMovimientos and go to a separate tariff query.
                        var condicion = obj.DeSerializa<ArticulosCondicion>();
                        var repositorio = new ArticuloRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetTarifas(condicion);
                        return resultado;
                    }
                #endregion
                #region Expedientes

                case ListadosEnum.ListadoPagosCuenta:
                    {
                        // The payment-on-account listing takes a list of CosechasCondicion, the
                        // same shape used by the harvest delivery listings below.
                        List<CosechasCondicion> condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        var repositorio = new Pagos_cuentaRepository(db, dataManager.Variables);
                        var resultado = repositorio.Facturas_venta_GetDatasetPagosCuenta(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ActaMuestras:
                    {
                        // Each sample-record case reads a List<SerieNumero> and calls a method
                        // named GetDatasetActaMuestras on the repository for its own document type
                        // (sales order, purchase order, sales and purchase delivery notes,
                        // load/unload). Each item in the list is one series and number to include.
                        List<SerieNumero> seriesNumeros = obj.DeSerializa<List<SerieNumero>>();
                        var repositorio = new Ped_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetActaMuestras(seriesNumeros);
                        return resultado;
                    }
                case ListadosEnum.ActaMuestrasComprasPedidos:
                    {
                        List<SerieNumero> seriesNumeros = obj.DeSerializa<List<SerieNumero>>();
                        var repositorio = new Ped_compraRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetActaMuestras(seriesNumeros);
                        return resultado;
                    }
                case ListadosEnum.ActaMuestrasVentasAlbaranes:
                    {
                        List<SerieNumero> seriesNumeros = obj.DeSerializa<List<SerieNumero>>();
                        var repositorio = new Alb_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetActaMuestras(seriesNumeros);
                        return resultado;
                    }
                case ListadosEnum.ActaMuestrasComprasAlbaranes:
                    {
                        List<SerieNumero> seriesNumeros = obj.DeSerializa<List<SerieNumero>>();
                        var repositorio = new Alb_compraRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetActaMuestras(seriesNumeros);
                        return resultado;
                    }
                // tipo is not passed to V_CargaDescargaRepository, so sales and purchase
                // load/unload documents produce the same DataSet for the same list of series and
                // numbers.
                case ListadosEnum.ActaMuestrasVentasCds:
                case ListadosEnum.ActaMuestrasCompraCds:
                    {
                        List<SerieNumero> seriesNumeros = obj.DeSerializa<List<SerieNumero>>();
                        var repositorio = new V_CargaDescargaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetActaMuestras(seriesNumeros);
                        return resultado;
                    }
                // Both labels call the same FincaRepository method with the same list of
                // CosechasCondicion, so the two listings can differ only in the conditions the
                // client sends.
                case ListadosEnum.ListadoRecepcionesCredenciales:
                case ListadosEnum.ListadoPesosCirculacion:
                    {
                        List<CosechasCondicion> condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        var repositorio = new FincaRepository(db, dataManager.Variables);
                        var resultado = repositorio.Alb_liq_GetDatasetListadoDiarioAlbaranesCosecha(condiciones);
                        return resultado;
                    }

                case ListadosEnum.ListadoProductoresFincas:
                    {
                        // The producers and plots listing uses the same List<CosechasCondicion>
                        // shape as the case above but calls a separate FincaRepository method.
                        var condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        var repositorio = new FincaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetListadoDiarioProductoresFincas(condiciones);
                        return resultado;
                    }
                #endregion
                #region Activos

                case ListadosEnum.ActivoExtractoFicha:
                    {
                        // The three asset cases each read a single ActivosCondicion and pick the
                        // extract, inventory or asset record query on ActivoRepository.
                        var condiciones = obj.DeSerializa<ActivosCondicion>();
                        var repositorio = new ActivoRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetExtracto(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ActivoInventario:
                    {
                        var condiciones = obj.DeSerializa<ActivosCondicion>();
                        var repositorio = new ActivoRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetInventario(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ActivoFichaActivos:
                    {
                        var condiciones = obj.DeSerializa<ActivosCondicion>();
                        var repositorio = new ActivoRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetFichaActivos(condiciones);
                        return resultado;
                    }
                #endregion

                #region CDS
                case ListadosEnum.FichasdDistribucionars:
                    {
                        // A single Condicion goes to DavRepository; the enum and method names are
                        // used as they stand.
                        var condiciones = obj.DeSerializa<Condicion>();
                        var repositorio = new DavRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetFichaDavs(condiciones);
                        return resultado;
                    }
                #endregion
                #region Proyectos
                case ListadosEnum.ProyectoFichaActivos:
                    {
                        // The method name matches one on ActivoRepository, but this one belongs to
                        // ProyectoRepository and takes a ProyectosCondicion, so the two cannot be
                        // swapped.
                        var condiciones = obj.DeSerializa<ProyectosCondicion>();
                        var repositorio = new ProyectoRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetFichaActivos(condiciones);
                        return resultado;
                    }
                #endregion

                #region Operaciones especiales
                case ListadosEnum.RegistroAceite:
                    {
                        // The oil register reads two values from the same obj: the main payload as
                        // a CosechasCondicion and the auxiliary payload as a TipoRegistroAceite.
                        // The client has to fill both parts before the call.
                        var condiciones = obj.DeSerializa<CosechasCondicion>();
                        var tipoRegistro = obj.DeSerializaAux<TipoRegistroAceite>();

                        var resultado = dataManager.GetDatosListadoRegistroAceite(condiciones, tipoRegistro);

                        return resultado;
                    }
                case ListadosEnum.ExportacionVitis:
                    {
                        // This takes a list of InventarioCondicion. ExportacionFinal below uses
                        // the same repository type but ignores the payload and calls a different
                        // method.
                        var condiciones = obj.DeSerializa<List<InventarioCondicion>>();
                        var repositorio = new MovimientoRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetAnaliticasTratamientos(condiciones);
                        return resultado;
                    }
            
                case ListadosEnum.InformeInpecciones:
                    {
                        // The inspection report reads a FiltroInventario rather than a condition
                        // list and asks the repository for inventory grouped by month.
                        var filtro = obj.DeSerializa<FiltroInventario>();
                        var repositorio = new MovimientoRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetInventarioPorMes(filtro);
                        return resultado;
                    }
                #endregion

                #region Enología

                // All seven wine register labels share one body. It reads a list of
                // LibrosCondicion and converts tipo to a TipoRegistroVino, so one repository
                // method serves every register.
                case ListadosEnum.RegistroEtiquetas:
                case ListadosEnum.RegistroEntrada:
                case ListadosEnum.RegistroSalida:
                case ListadosEnum.RegistroEmbotellado:
                case ListadosEnum.RegistroDepositos:
                case ListadosEnum.RegistroTransformaciones:
                case ListadosEnum.RegistroEspecial:
                    {
                        var condiciones = obj.DeSerializa<List<LibrosCondicion>>();
                        TipoRegistroVino registro;
                        // tipo is examined again here because the outer switch has merged the
                        // seven labels into one body, and the repository needs to know which
                        // register was asked for.
                        switch (tipo)
                        {
                            case ListadosEnum.RegistroEtiquetas:
                                registro = TipoRegistroVino.Etiquetas;
                                break;
                            case ListadosEnum.RegistroEntrada:
                                registro = TipoRegistroVino.Entrada;
                                break;
                            case ListadosEnum.RegistroSalida:
                                registro = TipoRegistroVino.Salida;
                                break;
                            case ListadosEnum.RegistroEmbotellado:
                                registro = TipoRegistroVino.Embotellado;
                                break;
                            case ListadosEnum.RegistroDepositos:
                                registro = TipoRegistroVino.Depositos;
                                break;
                            case ListadosEnum.RegistroTransformaciones:
                                registro = TipoRegistroVino.Transformaciones;
                                break;
                            // The default label gives registro a value on every path, which C#
                            // requires before it can be passed on. Only RegistroEspecial can reach
                            // this point through the outer labels. A wine register label added
                            // outside without its own case here would silently be treated as
                            // EspecialRectificacion.
                            case ListadosEnum.RegistroEspecial:
                            default:
                                registro = TipoRegistroVino.EspecialRectificacion;
                                break;
                        }

                        // Both the conditions and the chosen register go to one query. For
                        // example, RegistroSalida reaches this call with TipoRegistroVino.Salida.
                        var repositorio = new Libros_movimientosRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetListadoRegistro(condiciones, registro);
                        return resultado;
                    }
                case ListadosEnum.RegistroListadoLibros:
                    {
                        //Este listado obtiene todos los registros posibles dentro del tipo 

                        var condiciones = obj.DeSerializa<List<LibrosCondicion>>();
                        // The same list of LibrosCondicion is passed without a register type,
                        // through a different method on the same repository.
                        var repositorio = new Libros_movimientosRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetListadoLibros(condiciones);
                        return resultado;
                    }
                #endregion

                #region Listados Expediente Procesado

                case ListadosEnum.OpCerradasCondiciones:
                    {
                        // Closed operations take a list of ProduccionCondicion, the same shape as
                        // OpComponentesLotesReales, and go to a separate OpRepository method.
                        var condiciones = obj.DeSerializa<List<ProduccionCondicion>>();
                        var repositorio = new OpRepository(db, dataManager.Variables);
                        var resultado = repositorio.Op_GetDatasetOpCerradasCondiciones(condiciones);
                        return resultado;
                    }
                case ListadosEnum.FacturasListado:
                    {
                        // Unlike FacturasVenta, which reads a single Condicion for the same
                        // repository type, this listing expects a List<FacturacionCondicion>.
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Facturas_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.Facturas_venta_GetDatasetFacturas(condiciones);
                        return resultado;
                    }
                case ListadosEnum.FacturasSimplificadasListado:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        // Simplified invoices use their own repository type; the journal version
                        // further down calls another method on it with the same list shape.
                        var repositorio = new Facturas_simpl_cabeceraRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetConsulta(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoAlbaranesCosechaEstados:
                    {
                        var condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        // This and the next four cases use Alb_liqRepository with a
                        // List<CosechasCondicion>, each calling its own listing method, so the
                        // client payload shape is the same across them.
                        var repositorio = new Alb_liqRepository(db, dataManager.Variables);
                        var resultado = repositorio.Alb_liq_GetDataSet_ListadoAlbaranesCosechaEstados(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoAlbaranesCosecha:
                    {
                        List<CosechasCondicion> condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        var repositorio = new Alb_liqRepository(db, dataManager.Variables);
                        var resultado = repositorio.Alb_liq_GetDatasetListadoAlbaranesCosecha(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoDiarioAlbaranesCosecha:
                    {
                        List<CosechasCondicion> condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        var repositorio = new Alb_liqRepository(db, dataManager.Variables);
                        var resultado = repositorio.Alb_liq_GetDatasetListadoDiarioAlbaranesCosecha(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoDiarioAlbaranesCosechaSafata:
                    {
                        var condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        var repositorio = new Alb_liqRepository(db, dataManager.Variables);
                        var resultado = repositorio.Alb_liq_GetDatasetListadoDiarioAlbaranesCosechaSafata(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoAvisosASociosAlbaranesCosecha:
                    {
                        List<CosechasCondicion> condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        var repositorio = new Alb_liqRepository(db, dataManager.Variables);
                        var resultado = repositorio.Alb_liq_GetDatasetListadoAvisosASociosAlbaranesCosecha(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoAvisosASociosAlbaranesCosechaParam:
                    {
                        // This case reads a DocumentacionElectronicaInfo instead of a condition
                        // list and calls a method with the same name as the case above. C# picks
                        // the overload from the argument's type, so the payload type decides which
                        // query runs.
                        var condiciones = obj.DeSerializa<DocumentacionElectronicaInfo>();
                        var repositorio = new Alb_liqRepository(db, dataManager.Variables);
                        var resultado = repositorio.Alb_liq_GetDatasetListadoAvisosASociosAlbaranesCosecha(condiciones);
                        return resultado;
                    }
                case ListadosEnum.FacturasListadoDiario:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Facturas_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.Facturas_venta_GetDatasetDiario(condiciones);
                        return resultado;
                    }
                case ListadosEnum.Alb_ventaImprimirEmcs_Do_Color:
                    {
                        // The EMCS print data for sales delivery notes takes the same
                        // List<FacturacionCondicion> shape as the other sales document listings.
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Alb_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetVentasEMCS_DO_COLOR(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoOperacionListado:
                    {
                        // The operations journal expects a list of ProduccionCondicion, like the
                        // other OpRepository list cases.
                        List<ProduccionCondicion> condiciones = obj.DeSerializa<List<ProduccionCondicion>>();
                        var repositorio = new OpRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetDiarioProduccionOperacionesByCondiciones(condiciones);
                        return resultado;
                    }
                case ListadosEnum.FacturasSimplificadasListadoDiario:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Facturas_simpl_cabeceraRepository(db, dataManager.Variables);
                        var resultado = repositorio.Facturas_simplificadas_GetDatasetDiario(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoCastellon:
                    {
                        // The direction comes from the auxiliary part of obj, read as
                        // AbcVentasParametros. Venta goes to the sales invoices, and any other
                        // value, including Compra, goes to the purchase invoices. Both
                        // repositories receive obj whole, so they read the rest of the payload
                        // themselves.
                        var parametros = obj.DeSerializaAux<AbcVentasParametros>();
                        if (parametros.CompraVenta == VentaCompraEnum.Venta)
                        {
                            var repositorio = new Facturas_ventaRepository(db, dataManager.Variables);
                            var result = repositorio.GetDataSetAbcVentas(obj);
                            return result;
                        }
                        else
                        {
                            var repositorio = new Fac_compraRepository(db, dataManager.Variables);
                            var resultado = repositorio.GetDataSetAbc(obj);
                            return resultado;
                        }
                    }
                case ListadosEnum.PedVentaConsulta:
                    {
                        // The sales consultation cases that follow all read a
                        // List<FacturacionCondicion>. Each calls a query on the repository for its
                        // own document (order, delivery note, quotation), with daily and
                        // per-delivery-address variants for delivery notes.
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Ped_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetConsultaPedVenta(condiciones);
                        return resultado;
                    }
                case ListadosEnum.AlbVentaConsulta:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Alb_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetConsultaAlbVenta(condiciones);
                        return resultado;
                    }
                case ListadosEnum.AlbVentaDiarioConsulta:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Alb_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetConsultaDiarioAlbVenta(condiciones);
                        return resultado;
                    }
                case ListadosEnum.AlbVentaDiarioPersonaDirEnvioConsulta:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Alb_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetConsultaDiarioAlbVentaPersonaDirEnvio(condiciones);
                        return resultado;
                    }
                case ListadosEnum.PresVentaDiarioConsulta:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Pres_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetConsultaDiarioPresVenta(condiciones);
                        return resultado;
                    }
                case ListadosEnum.PrevisionesVentaDiarioConsulta:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        // Sales and purchase forecasts share one repository method. The direction
                        // is fixed by the case, VentaCompraEnum.Venta here and Compra in the next
                        // case, not by anything in the payload.
                        var repositorio = new PrevisioneRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetConsultaDiarioPrevisiones(condiciones, VentaCompraEnum.Venta);
                        return resultado;
                    }
                case ListadosEnum.PrevisionesCompraDiarioConsulta:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new PrevisioneRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetConsultaDiarioPrevisiones(condiciones, VentaCompraEnum.Compra);
                        return resultado;
                    }
                case ListadosEnum.AlbCompraConsulta:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Alb_compraRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetConsultaAlbCompra(condiciones);
                        return resultado;
                    }
                case ListadosEnum.Facturas_PedidosVentaListadoDiario:
                    {
                        // Although the listing name starts with Facturas, the data comes from
                        // Ped_ventaRepository's daily query over the given list of
                        // FacturacionCondicion.
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Ped_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetDiario(condiciones);
                        return resultado;
                    }
                case ListadosEnum.FacturasContratosVentaListadoDiario:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        // Sales contracts have their own repository type, which also exposes a
                        // GetDatasetDiario method taking the same list shape as the orders
                        // journal.
                        var repositorio = new Contratos_ventaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDatasetDiario(condiciones);
                        return resultado;

                    }
                case ListadosEnum.FacturasListadoCompra:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Fac_compraRepository(db, dataManager.Variables);
                        // This purchase invoice case and the purchase journal after it both take a
                        // List<FacturacionCondicion>, unlike FacturasCompra, which reads a single
                        // Condicion.
                        var resultado = repositorio.Fac_compra_GetDatasetFacturas(condiciones);
                        return resultado;
                    }
                case ListadosEnum.FacturasListadoCompraDiario:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Fac_compraRepository(db, dataManager.Variables);
                        var resultado = repositorio.Facturas_compra_GetDatasetDiario(condiciones);
                        return resultado;
                    }
                case ListadosEnum.AlbCompraConsultaDiario:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Alb_compraRepository(db, dataManager.Variables);
                        // Purchase delivery notes have two queries on the same repository: a
                        // consultation and this daily journal, both fed a
                        // List<FacturacionCondicion>.
                        var resultado = repositorio.Alb_compra_GetDatasetDiario(condiciones);
                        return resultado;
                    }


                case ListadosEnum.FacturasListadoDiarioAnalitico:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Facturas_ventaRepository(db, dataManager.Variables);
                        // The analytic sales and purchase journals mirror each other: same list
                        // shape, repository types chosen by direction.
                        var resultado = repositorio.Facturas_venta_GetDatasetDiarioAnalitico(condiciones);
                        return resultado;
                    }
                case ListadosEnum.FacturasListadoDiarioAnaliticoCompra:
                    {
                        List<FacturacionCondicion> condiciones = obj.DeSerializa<List<FacturacionCondicion>>();
                        var repositorio = new Fac_compraRepository(db, dataManager.Variables);
                        var resultado = repositorio.Facturas_compra_GetDatasetDiarioAnalitico(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoDiarioABCCosecha:
                    {
                        // Unlike the neighbouring Alb_liqRepository cases, which take a list, the
                        // ABC harvest journal reads a single CosechasCondicion.
                        var condiciones = obj.DeSerializa<CosechasCondicion>();

                        var repositorio = new Alb_liqRepository(db, dataManager.Variables);
                        var resultado = repositorio.Alb_liq_GetDatasetListadoDiarioABCCosecha(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ListadoLiquidacion:
                    {
                        var condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        // Both settlement listings read a List<CosechasCondicion> and differ only
                        // in which LiquidacioneRepository method builds the DataSet.
                        var repositorio = new LiquidacioneRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetListadoLiquidacion(condiciones);
                        return resultado;

                    }
                case ListadosEnum.ListadoDiarioLiquidacion:
                    {
                        var condiciones = obj.DeSerializa<List<CosechasCondicion>>();
                        var repositorio = new LiquidacioneRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetListadoDiarioLiquidacion(condiciones);
                        return resultado;

                    }
                #endregion
                #region Operaciones del Libro de Control de Existencias
                case ListadosEnum.ListadoExpedientes:
                    {
                        // The files listing takes a list of ExpedientesCondicion. The id-based
                        // file reports further down instead take a List<Guid> and also pass tipo.
                        var condiciones = obj.DeSerializa<List<ExpedientesCondicion>>();
                        var repositorio = new ExpedienteRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetListadoExpedientes(condiciones);
                        return resultado;
                    }

                #endregion
                #region Censo Cosecha Vinos

                case ListadosEnum.PropuestasModificacionCenso:
                    {
                        // The census modification proposals ignore obj, so a null payload is
                        // accepted and the result is the repository's full proposal set.
                        var repositorio = new V_FincasPropuestasModificacionRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetPropuestas();
                        return resultado;
                    }
                case ListadosEnum.ImportarDeclaracion:
                    {
                        // The null-conditional call means a null obj gives a null condition, which
                        // is passed to the repository without calling DeSerializa; the next case
                        // does the same. How the repository reacts to a null condition decides the
                        // result.
                        var condiciones = obj?.DeSerializa<Condicion>();
                        var repositorio = new V_DeclaracionCosechaPrimeraRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetDeclaraciones(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ImportarDeclaracionResumen:
                    {
                        var condiciones = obj?.DeSerializa<Condicion>();
                        var repositorio = new V_Declaracio_resum_collitaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetResum(condiciones);
                        return resultado;
                    }
                case ListadosEnum.ExportacionFinal:
                    {
                        // The final export ignores the payload, unlike ExportacionVitis, which
                        // uses the same repository type with a list of InventarioCondicion.
                        var repositorio = new MovimientoRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetMovimientos();
                        return resultado;
                    }
                case ListadosEnum.DeclaracionCosechaListadoSuperficies:
                    {
                        var repositorio = new V_Declaracio_resum_collitaRepository(db, dataManager.Variables);
                        // Both this case and the historic plots report call parameterless methods
                        // on the harvest summary repository, so obj is never read and may be null.
                        var resultado = repositorio.GetDataSetES();
                        return resultado;
                    }
                case ListadosEnum.InformeHistoricoFincas:
                    {
                        var repositorio = new V_Declaracio_resum_collitaRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetHistoricoFincas();
                        return resultado;
                    }
                #endregion

                case ListadosEnum.InformeMunicipios:
                    {
                        // The municipalities report reads nothing from obj and asks dataManager
                        // directly.
                        var resultado = dataManager.GetDataSetMunicipios();
                        return resultado;
                    }
                #region Operaciones especiales

                // These labels have no braces, so idExpedientes is declared in the scope of the
                // whole switch block. A braced case elsewhere in this switch that declares a local
                // with that name will not compile.
                case ListadosEnum.ListadoExpedienteXInformeEntrada:
                case ListadosEnum.ListadoExpedienteXInformeEmbotellado:
                case ListadosEnum.ListadoLibroFiscalEntradas:
                case ListadosEnum.ListadoLibroFiscalSalidas:
                case ListadosEnum.ListadoLibroFiscalExistencias:
                case ListadosEnum.ListadoBasesAlcohol:
                    // The report type itself is passed on, so the repository picks which of these six
                    // listings to build from the same list of file ids.
                    var idExpedientes = obj.DeSerializa<List<Guid>>();
                    return new ExpedienteRepository(db, dataManager.Variables).GetDataSetListadoExpedientesByIds(idExpedientes, tipo);
                #endregion

                case ListadosEnum.FichaTecnica:
                    {
                        // The technical sheet payload is a plain string, passed unchanged to
                        // FT_articulosRepository.
                        var ft = obj.DeSerializa<string>();
                        var repositorio = new FT_articulosRepository(db, dataManager.Variables);
                        var resultado = repositorio.GetDataSetFichaTecnica(ft);
                        return resultado;
                    }

                // Any ListadosEnum value without a case, including values used only by
                // GetDatasetByListaClaves or defined later, throws here with "tipo" as the
                // parameter name, and no query runs.
                default:
                    throw new ArgumentOutOfRangeException("tipo");
            }
            
        }

        #region DataSet

        /// <summary>
        /// This supports only ListadoAlbaranesCosecha, reading a single Condicion.
        /// GetDatasetByCondiciones handles the same enum value with a
        /// List&lt;CosechasCondicion&gt;, and because the argument types differ, the two entry
        /// points reach different overloads of the same repository method name. Every other tipo
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public DataSet GetDatasetByListaClaves(ListadosEnum tipo, ObjGlobal obj)
        {
            switch (tipo)
            {

                case ListadosEnum.ListadoAlbaranesCosecha:
                    {
                        var condiciones = obj.DeSerializa<Condicion>();
                        var repositorio = new Alb_liqRepository(db, dataManager.Variables);
                        var resultado = repositorio.Alb_liq_GetDatasetListadoAlbaranesCosecha(condiciones);
                        return resultado;
                    }
                default:
                    throw new ArgumentOutOfRangeException("tipo");
            }
        }

        #endregion

        /// <summary>
        /// The arguments are passed straight to Escandallo_cabeceraRepository. The ObjGlobal
        /// returned is exactly what ValidaEscandalloLineaParaAñadir produces, so the client must
        /// unpack it as that method packs it.
        /// </summary>
        public ObjGlobal Escandallo_ValidaLineaParaAñadir(byte tipoEscandallo, string articuloPrincipal, string articulo)
        {
            var repositorio = new Escandallo_cabeceraRepository(db, dataManager.Variables);
            return repositorio.ValidaEscandalloLineaParaAñadir(tipoEscandallo, articuloPrincipal, articulo);
        }
        #endregion

        #region Operaciones especiales

        /// <summary>
        /// This returns a typed List&lt;V_Movimientos&gt; rather than a DataSet, and it supports a
        /// single operation: the daily inventory listing, read from obj as one InventarioCondicion.
        /// </summary>
        public List<V_Movimientos> ListaVMovimientos_GetByOperacionEspecial(OperacionEspecial operacion, ObjGlobal obj)
        {
            switch (operacion)
            {
                // The case has no braces, so condicion, repositorio and resultado are declared in
                // the scope of the whole switch block. A second operation added here would need
                // braces or different local names.
                case OperacionEspecial.ListadoDiarioInventario:
                    var condicion = obj.DeSerializa<InventarioCondicion>();
                    var repositorio = new Inventario_cabeceraRepository(db, dataManager.Variables);
                    var resultado = repositorio.Inventario_GetMovimientos(condicion);
                    return resultado;
                default:
                    // Any other OperacionEspecial value throws with "operacion" as the parameter
                    // name, before obj is read.
                    throw new ArgumentOutOfRangeException("operacion");
            }
        }

        #endregion
    }
}

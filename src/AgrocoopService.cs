/*
 * Runs a per-session WCF service whose operations mostly forward their arguments to one of three
 * session-held helpers. A CDMelnolix object handles login, servers, users, notes, grid layouts and
 * update records. A DataManager handles raw SQL, series counters and some lookups. An Entities
 * context is wrapped in a new repository on every call that needs it. All three are built lazily
 * from the Variables settings the first time they are read, so call order matters:
 * CompruebaCadenaConexion logs in first, which may replace Variables, and then selects a database,
 * which drops the context so the next call rebuilds it. With PerSession instancing and
 * ConcurrencyMode.Single, calls within one session run one at a time against this state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;


using Globales;
using AgrocoopEntities;
using CDMelnolixEntities;
using GlobalesServicios;
using AgrocoopDataDTOs;
using System.Data;
using System.Data.Entity;

namespace AgrocoopServiceNetTcp
{
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single,
                    InstanceContextMode = InstanceContextMode.PerSession,
                    AddressFilterMode = AddressFilterMode.Any)]

    public partial class AgrocoopService : IAgrocoopService
    {
        /// <summary>
        /// Counter advanced by GetCuenta. It starts at 0, so the first GetCuenta on a fresh
        /// instance returns 1.
        /// </summary>
        [ThreadStatic]
        public int cuenta;

        public bool Importando;
        /// <summary>
        /// Backing field for cdMelnolix. While it is null, the next read of the property builds a
        /// new CDMelnolix.
        /// </summary>
        [ThreadStatic]
        public CDMelnolix _cdMelnolix;

        /// <summary>
        /// Backing field for dataManager, filled lazily in the same way as _cdMelnolix.
        /// </summary>
        [ThreadStatic]
        public DataManager _dataManager;

        /// <summary>
        /// Backing field for db. SetDatabase sets it back to null so the context is rebuilt on the
        /// next read.
        /// </summary>
        [ThreadStatic]
        private Entities _db;

        public CDMelnolix cdMelnolix
        {
            get
            {
                // The CDMelnolix is built with whatever Variables holds at the first read. A later
                // replacement of Variables, as SetServer does, does not rebuild an instance
                // already created here.
                _cdMelnolix = _cdMelnolix ?? new CDMelnolix(Variables);
                return _cdMelnolix;
            }

            set
            {
                // Assigning null makes the next read construct a fresh CDMelnolix from the current
                // Variables.
                _cdMelnolix = value;
            }
        }
        public DataManager dataManager
        {
            get
            {
                // Like cdMelnolix, the DataManager captures the Variables present at its first
                // read and is kept after Variables is replaced.
                _dataManager = _dataManager ?? new DataManager(Variables);
                return _dataManager;
            }

            set
            {
                _dataManager = value;
            }
        }

        /// <summary>
        /// Holds the session settings read by the lazy properties: the connection string for db and
        /// the constructor argument for cdMelnolix and dataManager. SetServer replaces the whole
        /// object.
        /// </summary>
        public VariablesServicio Variables
        {
            get
            {
                return _Variables;
            }

            set
            {
                _Variables = value;
            }
        }

        public Entities db
        {
            get
            {
                // The context is opened on Variables.CadenaConexio as it stands at the first read.
                // After SetDatabase clears the field, the next read builds a new context from the
                // connection string current at that moment.
                _db = _db ?? new Entities(Variables.CadenaConexio);
                return _db;
            }

            set
            {
                // Assigning null has the same effect as SetDatabase's reset: the next read opens a
                // new context.
                _db = value;
            }
        }

        /// <summary>
        /// Increments the instance counter and returns the new value, so successive calls on one
        /// instance return 1, 2, 3 and so on.
        /// </summary>
        public int GetCuenta()
        {
            cuenta += 1;
            return cuenta;
        }

        /// <summary>
        /// Does anything only when Variables.CadenaConexio is exactly the empty string. A populated
        /// string skips the whole body, and so does null, because null is not equal to "". A null
        /// result from SetLogin leaves Variables as SetLogin left it, possibly replaced by
        /// SetServer, with no user id stored and no database selected.
        /// </summary>
        public void CompruebaCadenaConexion(string usuario, string pwd, string bd, string server, string nombreAplicacion)
        {
            if (Variables.CadenaConexio == "")
            {
                Usuario usuarioDb = SetLogin(server, usuario, pwd, nombreAplicacion);
                if (usuarioDb != null)
                {
                    // Variables is read again after SetLogin. Because SetLogin may have replaced
                    // it through SetServer, the user id is stored on the new settings object.
                    Variables.UsuarioApp = usuarioDb.Id_usuario;

                    if (!string.IsNullOrEmpty(bd))
                    {
                        // SetDatabase also clears db, so the first repository call after this
                        // opens a context on the chosen database's settings.
                        SetDatabase(bd);
                    }
                }
            }
        }

        public string GetVersion()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var assemblyVersion = assembly.GetName().Version.ToString();

            return assemblyVersion;
        }

        public ObjGlobal HasNewVersion()
        {
            // This call and the next two go to the static VersionDownloader and do not use any of
            // the session's settings or helpers.
            return VersionDownloader.HasNewVersion();
        }
        public ClsEstado<bool> RefreshVersion()
        {
            return VersionDownloader.RefreshVersion();
        }

        public System.IO.Stream DownloadSetup()
        {
            return VersionDownloader.DownloadSetup();
        }

        /// <summary>
        /// The DataManager is switched first and db is cleared afterwards. The next repository call
        /// then constructs a new Entities context instead of reusing one opened before the switch.
        /// </summary>
        public void SetDatabase(string BaseDades)
        {
            dataManager.SetDatabase(BaseDades);
            db = null;
        }

        /// <summary>
        /// Unlike SetDatabase, this method leaves db untouched; only the DataManager receives the
        /// auxiliary database name.
        /// </summary>
        public void SetDatabase_BDAux(string BaseDades_BDAux)
        {
            dataManager.SetDatabase_BDAux(BaseDades_BDAux);
        }

        public void SetServer(string IDServidor)
        {
            // A null or empty id leaves Variables as it is.
            if (!string.IsNullOrEmpty(IDServidor))
            {
                // Reading cdMelnolix here may first build it from the current Variables. The
                // returned settings then replace Variables, but the existing cdMelnolix,
                // dataManager and db instances are kept.
                Variables = cdMelnolix.SetServer(IDServidor);
            }

        }



        public Usuario SetLogin(string IDServidor, string IDUsuari, string IDPassword, string nombreAplicacion)
        {
            // Logs the server and user ids only; the password is not written to the log.
            new Logger().LogInfoMessage($"Entra a SetLogin. IDServidor: {IDServidor}, IDUsuari: {IDUsuari}");
            // With an empty server id Variables is not replaced, and cdMelnolix.SetLogin still
            // receives the empty id.
            if (!string.IsNullOrEmpty(IDServidor))
            {
                SetServer(IDServidor);
            }

            // The result is returned unchanged. CompruebaCadenaConexion treats a null result as a
            // failed login.
            return cdMelnolix.SetLogin(IDServidor, IDUsuari, IDPassword, nombreAplicacion);
        }

        /// <summary>
        /// Password changes go directly to cdMelnolix, with no login check in this method.
        /// </summary>
        public bool CambiaPassword(string Id, string NouPassword)
        {
            return cdMelnolix.CambiaPassword(Id, NouPassword);
        }

        public ClsEstado<List<ClsEmpresa>> TornaEmpreses(string idUsuario, string NomAplicacio)
        {
            // Logs before and after the lookup. The exit line includes resul.Estado, so the log
            // shows the outcome of each request per application name.
            Logger logger = new Logger();
            logger.LogInfoMessage($"Entra a TornaEmpreses. NomAplicacio: {NomAplicacio}");

            ClsEstado<List<ClsEmpresa>> resul = cdMelnolix.TornaEmpreses(idUsuario,NomAplicacio);
            logger.LogInfoMessage($"Sale de TornaEmpreses. NomAplicacio: {NomAplicacio}. Resultado: {resul.Estado}");
            return resul;
        }

        /// <summary>
        /// This method and the query methods that follow pass the SQL text to the DataManager
        /// unchanged; Simulacion is forwarded as given.
        /// </summary>
        public ObjGlobal ObjGlobalConsultaSql(string Sql, bool Simulacion)
        {
            return dataManager.ObjGlobalConsultaSql(Sql, Simulacion);
        }

        public DataSet TornaDataSetConsulta(string Sql)
        {
            return dataManager.TornaDataSetConsulta(Sql);
        }

        public DataTable TornaDataTableConsulta(string Sql)
        {
            return dataManager.TornaDataTableConsulta(Sql);
        }

        /// <summary>
        /// Forwards every filter to the DataManager in the same order. The boolean argument is
        /// passed through, and its name says whether the call consults or validates stock.
        /// </summary>
        public DataSet GetDatasetConsultaValidaEstoc(TipoSerie TipoTemporal, bool ConsultarTrue_ValidarFalse, string usuario, string almacen, string articulo, string lote, int? centro, bool mostrarEtiquetas, DateTime? AFecha)
        {
            return dataManager.GetDatasetConsultaValidaEstoc(TipoTemporal, ConsultarTrue_ValidarFalse, usuario, almacen, articulo, lote, centro, mostrarEtiquetas, AFecha);
        }
        public int EjecutarSql(string Sql)
        {
            return dataManager.EjecutarSql(Sql);
        }

        public DataSet TornaDataSetBusquedaGeneral(string BusquedaGeneral, string NombreTabla, string SqlAND)
        {
            return dataManager.TornaDataSetBusquedaGeneral(BusquedaGeneral, NombreTabla, SqlAND);
        }

        /// <summary>
        /// Takes the same first three arguments as TornaDataSetBusquedaGeneralNPags, then passes
        /// Orden and npag through. The DataManager method it calls ends in Paginada.
        /// </summary>
        public DataSet TornaDataSetBusquedaGeneralPaginado(string BusquedaGeneral, string NombreTabla, string SqlAND, string Orden, int npag)
        {
            return dataManager.TornaDataSetBusquedaGeneralPaginada(BusquedaGeneral, NombreTabla, SqlAND, Orden, npag);
        }

        public int TornaDataSetBusquedaGeneralNPags(string BusquedaGeneral, string NombreTabla, string SqlAND)
        {
            return dataManager.TornaDataSetBusquedaGeneralNPags(BusquedaGeneral, NombreTabla, SqlAND);
        }

        /// <summary>
        /// Returns whatever column description the DataManager builds for the named table.
        /// </summary>
        public DataSet TornaDataSetCamposTabla(string NombreTabla)
        {
            return dataManager.TornaDataSetCamposTabla(NombreTabla);
        }

        /// <summary>
        /// Notes, grid layouts, update records and users are all served by cdMelnolix, which is
        /// built from Variables. SetDatabase does not change cdMelnolix.
        /// </summary>
        public ClsEstado<Notas> UpdateNota(Notas obj)
        {
            return cdMelnolix.UpdateNota(obj);
        }

        public IEnumerable<Notas> GetNotas(string aplicacion, string usuario, string formulario)
        {
            return cdMelnolix.GetNotas(aplicacion, usuario, formulario);
        }

        public List<GridsPaneles> GetConfiguracionesGridPanel(string nombre_aplicacion, string id_usuario, string formulario)
        {
            return cdMelnolix.GetConfiguracionesGridPanel(nombre_aplicacion, id_usuario, formulario);
        }

        public ClsEstado<GridsPaneles> UpdateGridsPaneles(GridsPaneles obj)
        {
            return cdMelnolix.UpdateGridsPaneles(obj);
        }

        public Actualizaciones Actualizaciones_GetActualizacionById(string nombreAplicacion)
        {
            return cdMelnolix.Actualizaciones_GetActualizacionById(nombreAplicacion);
        }

        public ClsEstado<Actualizaciones> Actualizaciones_UpdateActualizacion(Actualizaciones obj)
        {
            return cdMelnolix.Actualizaciones_UpdateActualizacion(obj);
        }

        public IEnumerable<Usuario> GetUsuarios()
        {
            return cdMelnolix.GetUsuarios();
        }

        public Usuario GetUsuario(string usuario)
        {
            return cdMelnolix.GetUsuario(usuario);
        }

        public App_Usuario GetApp_Usuario(string usuario, string aplicacion)
        {
            return cdMelnolix.GetApp_Usuario(usuario, aplicacion);
        }

        /// <summary>
        /// Saves the user-company assignments and returns the saved object together with the status
        /// from cdMelnolix.
        /// </summary>
        public ClsEstado<App_Usuario> GuardaUsuarioEmpresas(App_Usuario usuario)
        {
            return cdMelnolix.GuardaUsuarioEmpresas(usuario);
        }

        public ClsEstado<App_Empresa> BorraAppEmpresa(App_Empresa obj)
        {
            return cdMelnolix.BorraAppEmpresa(obj);
        }

        public ClsEstado<Usuario> GuardaUsuario(Usuario usuario)
        {
            return cdMelnolix.GuardaUsuario(usuario);
        }

        public ClsEstado<bool> BorrarAppUsuario(string Id_usuario, string Aplicacion)
        {
            return cdMelnolix.BorrarAppUsuario(Id_usuario, Aplicacion);
        }

        /// <summary>
        /// Two separate DataManager counters are exposed for a series, each receiving the same code
        /// and TipoSerie.
        /// </summary>
        public long GetNumeroLibreSeries(string CodigoSerie, TipoSerie tipo)
        {
            return dataManager.GetNumeroLibreSeries(CodigoSerie, tipo);
        }
        public long GetUltimoContadorMasUnoSeries(string CodigoSerie, TipoSerie tipo)
        {
            return dataManager.GetUltimoContadorMasUnoSeries(CodigoSerie, tipo);
        }

        /// <summary>
        /// Municipality lookups and the section's campaign list are answered by the DataManager,
        /// not by a repository over db.
        /// </summary>
        public string Municipio_getDescripcion(Guid Codigo)
        {
            return dataManager.Municipio_GetDescripcion(Codigo);
        }

        public Municipio Municipio_GetByPrimerCodigoPostal(string codigopostal)
        {
            return dataManager.Municipio_GetByPrimerCodigoPostal(codigopostal);
        }


        public Municipio Municipio_GetByCodigoIne(string codigoIne)
        {
            return dataManager.Municipio_GetByCodigoIne(codigoIne);
        }

        public bool Codigos_postales_Existe(Guid codigoMunicipio, string codigoPostal)
        {
            // Each repository-backed call builds a short-lived repository over the shared session
            // context plus dataManager.Variables. The context is created from this service's own
            // Variables, so each repository gets settings from two sources. db is evaluated before
            // dataManager, so on a fresh session the context is created first.
            return new Codigos_postalesRepository(db, dataManager.Variables).Existe(codigoMunicipio, codigoPostal);
        }

        public List<Campañas> GetCampañasSeccion(int seccion)
        {
            return dataManager.GetCampañasSeccion(seccion);
        }

        public Dictionary<string, string> Liquidaciones_GetSeriesPersonas(List<string> listPersonas)
        {
            // The Liquidaciones operations each create a new LiquidacioneRepository over the
            // shared context, so changes tracked by one call stay in the same context for later
            // calls in the session.
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_GetSeriesPersonas(listPersonas);
        }

        public Dictionary<string, List<Plantilla_parametros_liq_valor>> Liquidaciones_Articulos_GetPreciosByCampanya(List<string> articulos, int campanya)
        {
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_Articulos_GetPreciosByCampanya(articulos, campanya);
        }

        public List<IvasPorcentajes> Liquidaciones_Articulos_PorcentajesIvaByPersona(string persona, List<string> articulos)
        {
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_Articulos_PorcentajesIvaByPersona(persona, articulos);
        }

        public ObjGlobal Liquidaciones_UpdateAll(List<Liquidacione> listImportaciones)
        {
            // The whole list is handed to the repository in a single call, and the repository's
            // ObjGlobal result is returned to the client as is.
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_UpdateAll(listImportaciones);
        }

        public LiquidacionCampos Liquidacione_GetCamposReportBySerieNumero(string serie, long numero)
        {
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidacione_GetCamposReportBySerieNumero(serie, numero);
        }

        public List<Liquidacione> Liquidaciones_GetLiquidacionesByClase(int seccion, int campana, int? centro, int? empresa, short tipoliquidacion, DateTime? fechaInicio, DateTime? fechaFin, short clase, bool includes, List<string> listPersonas)
        {
            // All filters, including the includes flag and the person list, are passed to the
            // repository in the order received.
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_GetLiquidacionesByClase(seccion, campana, centro, empresa, tipoliquidacion, fechaInicio, fechaFin, clase, includes, listPersonas);
        }

        public List<Liquidacione> Liquidaciones_GetAllIdsLiquidacion(List<long> listLiquidaciones)
        {
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_GetAllIdsLiquidacion(listLiquidaciones);
        }

        public DateTime Liquidaciones_GetLastFechaLiqDefinitiva()
        {
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_GetLastFechaLiqDefinitiva();
        }

        public bool Liquidaciones_ExistsSerieNumero(string serie, long numero)
        {
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_ExistsSerieNumero(serie, numero);
        }


        public bool Liquidaciones_ExistsBySeccionCampañaTipoRegimenNumLiqImportacio(int seccion, int campaña, byte tipoRegimenSS, long numLiqImportacio)
        {
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_ExistsBySeccionCampañaTipoRegimenNumLiqImportacio(seccion, campaña, tipoRegimenSS, numLiqImportacio);
        }

        public Liquidacione Liquidaciones_GetByIdIncludeLineas(string Serie, long Numero)
        {
            return new LiquidacioneRepository(db, dataManager.Variables).GetByIdIncludeLineas(Serie, Numero);
        }

        public Dictionary<string, PorcentajeTipoIRPF> Personas_GetPorcentajesIRPF(IEnumerable<string> listPersonas)
        {
            // Although grouped with the liquidation calls, IRPF percentages are read through
            // PersonaRepository.
            return new PersonaRepository(db, dataManager.Variables).Personas_GetPorcentajesIRPF(listPersonas);
        }

        public Dictionary<long, LiquidacionImportesPendientesDTO> Liquidaciones_GetImportesPendientes(List<long> listLiquidaciones)
        {
            return new LiquidacioneRepository(db, dataManager.Variables).Liquidaciones_GetImportesPendientes(listLiquidaciones);
        }

        public ClsEstado<Pagos_cuenta> Pagos_cuenta_UpdateAll(List<Pagos_cuenta> listPagos, List<cartera_vencimientos> listaVencimientos)
        {
            // Payments and their due-date entries travel together in one call, so the repository
            // receives both lists at once.
            return new Pagos_cuentaRepository(db, dataManager.Variables).Pagos_cuenta_UpdateAll(listPagos, listaVencimientos);
        }

        public void ParametrosAnalisisCompruebaParametrosFijos()
        {
            // Unlike the repository calls, this passes the service's own Variables rather than
            // dataManager.Variables, together with the session context.
            Enumeraciones.GeneraParametrosFijos(db, Variables);
        }

        public TarjetasPersonas GetPersonasTarjeta(string Busqueda, string sqlAND)
        {
            // The person lookups below each use a fresh PersonaRepository over the shared context.
            return new PersonaRepository(db, dataManager.Variables).GetPersonasTarjeta(Busqueda, sqlAND);
        }

        public Personas_direcciones GetDireccionPersona(string CodigoPersona, Guid CodigoDireccion)
        {
            return new PersonaRepository(db, dataManager.Variables).GetDireccionPersona(CodigoPersona, CodigoDireccion);
        }

        /// <summary>
        /// A caller that omits incluirInactivas passes false.
        /// </summary>
        public List<Personas_direcciones> GetDireccionesPersona(string CodigoPersona, bool incluirInactivas = false)
        {
            return new PersonaRepository(db, dataManager.Variables).GetDireccionesPersona(CodigoPersona, incluirInactivas);
        }

        public List<ColCombo> GetColComboDireccionesPersona(string CodigoPersona, bool AñadirNulo)
        {
            return new PersonaRepository(db, dataManager.Variables).GetColComboDireccionesPersona(CodigoPersona, AñadirNulo);
        }

        public Persona Persona_GetByIdExternoDni(string idExterno, string dni)
        {
            // Matches on both the external id and the DNI; the two single-key variants follow.
            return new PersonaRepository(db, dataManager.Variables).GetByIdExternoDni(idExterno, dni);
        }

        public Persona Persona_GetByIdentificacion(string dni)
        {
            return new PersonaRepository(db, dataManager.Variables).GetByIdentificacion(dni);
        }

        public Persona Persona_GetByIdExterno(string idExterno)
        {
            return new PersonaRepository(db, dataManager.Variables).GetByIdExterno(idExterno);
        }

        public Persona Persona_GetByCodigoIncludeDireccionesCuentas(string codigo)
        {
            return new PersonaRepository(db, dataManager.Variables).GetByCodigoIncludeDireccionesCuentas(codigo);
        }

        /// <summary>
        /// The cliente flag is forwarded to select which payment method the repository reads for
        /// the code.
        /// </summary>
        public int? Persona_GetFormaPagoByCodigo(string codigo, bool cliente)
        {
            return new PersonaRepository(db, dataManager.Variables).Persona_GetFormaPagoByCodigo(codigo, cliente);
        }

        public List<ContactoViewModel> Personas_GetContactos(IEnumerable<string> personas, List<int> listCargos, bool getEmail2)
        {
            return new PersonaRepository(db, dataManager.Variables).Personas_GetContactos(personas, listCargos, getEmail2);
        }

        /// <summary>
        /// Each *_GetByAuxCodigo method maps an auxiliary code to one entity through its own
        /// repository type, and all of them share the session context.
        /// </summary>
        public Divisa Divisas_GetByAuxCodigo(string auxCodigo)
        {
            return new DivisaRepository(db, dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }

        /// <summary>
        /// Converts a code to a short through Denom_origen_sellosRepository; the value is returned
        /// exactly as the repository produces it.
        /// </summary>
        public short Denom_origen_sellos_GetCodigoDoByCodigoRvc(string codigoRvc)
        {
            return new Denom_origen_sellosRepository(db, dataManager.Variables).GetCodigoDoByCodigoRvc(codigoRvc);
        }

        public Denom_origen_sellos Denom_origen_sellos_GetByAuxCodigo(int auxCodigo)
        {
            return new Denom_origen_sellosRepository(db, dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }

        public bool Denom_origen_Existe(short codigo)
        {
            return new Denom_origenRepository(db, dataManager.Variables).Existe(codigo);
        }

        public Idioma Idiomas_GetByAuxCodigo(string auxCodigo)
        {
            return new IdiomaRepository(db, dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }



        public Formas_de_pago Formas_de_pago_GetByAuxCodigo(string auxCodigo)
        {
            return new Formas_de_pagoRepository(db, dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }

        public Unidade Unidades_GetByAuxCodigo(string auxCodigo)
        {
            return new UnidadeRepository(db, dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }

        public Cat_fitosanitarios Cat_fitosanitarios_GetByAuxCodigo(string auxCodigo)
        {
            return new Cat_fitosanitariosRepository(db, dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }

        #region Alb_liq

        /// <summary>
        /// Takes the same filters as Alb_liq_GetWPagFiltro, which adds only the page number nPag.
        /// Both build a fresh Alb_liqRepository on the shared context.
        /// </summary>
        public Int32 Alb_liq_GetWNumPagesFiltro(string persona, string articulo, int? seccion, int? campaña, string serie, long? numero, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros)
        {
            return new Alb_liqRepository(db, dataManager.Variables).GetWPagesFiltro(persona, articulo, seccion, campaña, serie, numero, DesdeFecha, HastaFecha, NumRegistros);
        }

        public List<Alb_liq> Alb_liq_GetWPagFiltro(UInt16 nPag, string persona, string articulo, int? seccion, int? campaña, string serie, long? numero, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros)
        {
            // nPag is a UInt16, so the page number cannot be negative when it reaches the
            // repository.
            return new Alb_liqRepository(db, dataManager.Variables).GetWPagFiltro(nPag, persona, articulo, seccion, campaña, serie, numero, DesdeFecha, HastaFecha, NumRegistros);
        }
        #endregion


        #region Alb_liq

        /// <summary>
        /// This second Alb_liq group goes through the DataManager instead of a repository over db.
        /// Changes saved here are therefore not tracked by the session context.
        /// </summary>
        public List<Alb_liq> GetListAlbLiq()
        {
            return dataManager.GetListAlbLiq();
        }

        public Alb_liq GetAlbLiq(string Serie, long Numero)
        {
            return dataManager.GetAlbLiq(Serie, Numero);
        }

        public ClsEstado<Alb_liq> UpdateAlbLiq(Alb_liq Obj)
        {
            return dataManager.UpdateAlbLiq(Obj);
        }

        public ClsEstado<Alb_liq> DelAlbLiq(Alb_liq Obj)
        {
            return dataManager.DelAlbLiq(Obj);
        }

        /// <summary>
        /// Forwards to the DataManager's GetNumeroSerieAlbLiq, even though this method's own name
        /// differs.
        /// </summary>
        public long GetAlbLiqNumeroLibre(string Serie)
        {
            return dataManager.GetNumeroSerieAlbLiq(Serie);
        }


        #endregion Alb_liq

        /// <summary>
        /// Section and campaign lists are also read through Alb_liqRepository rather than a
        /// dedicated repository.
        /// </summary>
        public List<SeccionesCombo> Secciones_GetByTipoSeccion(string tipoSeccion)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Secciones_GetByTipoSeccion(tipoSeccion);
        }

        public List<Articulo> Alb_liq_GetArticulosByIdParcela(int codigoFinca, int codigoParcela)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Alb_liq_GetArticulosByIdParcela(codigoFinca, codigoParcela);
        }

        public bool Alb_liq_ExistsSerieNumero(string serie, long numero)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Alb_liq_ExistsSerieNumero(serie, numero);
        }

        public List<ColCombo> Campañas_GetColComboBySeccion(int codigoSeccion)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Campañas_GetColComboBySeccion(codigoSeccion);
        }

        public List<Campañas> Campañas_GetCampañasBySeccion(int codigoSeccion)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Campañas_GetCampañasBySeccion(codigoSeccion);
        }

        /// <summary>
        /// Returns AlbaranLineaParticion rows for the farm and section type, built by the
        /// repository.
        /// </summary>
        public List<AlbaranLineaParticion> Alb_liq_GetProductoresByFincaSeccion(int idFinca, string tipoSeccion)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Alb_liq_GetProductoresByFincaSeccion(idFinca, tipoSeccion);
        }

        public Alb_liq Alb_liq_GetByIdIncludesTotal(string serie, long numero)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Alb_liq_GetByIdIncludesTotal(serie, numero);
        }

        public Alb_liq Alb_liq_GetByAuxCodigo(string auxCodigo)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Alb_liq_GetByAuxCodigo(auxCodigo);
        }

        public Alb_liq Alb_liq_GetByIdIncludesSafata(string serie, long numero)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Alb_liq_GetByIdIncludesSafata(serie, numero);
        }

        /// <summary>
        /// Analysis parameters for a section type are read through Parametros_analisisRepository,
        /// either as full objects or as combo entries.
        /// </summary>
        public List<ParametroAnalisis> GetParametrosBySeccion(string tiposeccion)
        {
            return new Parametros_analisisRepository(db, dataManager.Variables).GetParametrosBySeccion(tiposeccion);
        }

        public List<ColCombo> GetColComboParametrosBySeccion(string tiposeccion)
        {
            return new Parametros_analisisRepository(db, dataManager.Variables).GetColComboParametrosBySeccion(tiposeccion);
        }

        /// <summary>
        /// Shares its full parameter list with Alb_liq_GetTransportistasByCampanaSeccion; the two
        /// calls differ only in the repository method they reach.
        /// </summary>
        public List<V_Personas> Alb_liq_GetV_PersonasByCampanaSeccion(int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion, DateTime fechaInicio, DateTime fechaFin, List<string> colSeries, bool? repetirLiquidados, byte? claseLiquidacion)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Alb_liq_GetV_PersonasByCampanaSeccion(seccion, campana, centro, empresa, tipoliquidacion, fechaInicio, fechaFin, colSeries, repetirLiquidados, claseLiquidacion);
        }

        public List<V_Personas> Alb_liq_GetTransportistasByCampanaSeccion(int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion, DateTime fechaInicio, DateTime fechaFin, List<string> colSeries, bool? repetirLiquidados, byte? claseLiquidacion)
        {
            return new Alb_liqRepository(db, dataManager.Variables).Alb_liq_GetTransportistasByCampanaSeccion(seccion, campana, centro, empresa, tipoliquidacion, fechaInicio, fechaFin, colSeries, repetirLiquidados, claseLiquidacion);
        }

        public ObjGlobal Alb_liq_GetAlbaranesByCampanaSeccion(SerieNumero serieNumero, List<string> personas, int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion, List<string> colSeries, DateTime? fechaInicio, DateTime? fechaFin, byte claseLiquidacion, string idFiltro, List<string> transportistas, bool? repetirAlbaranesLiquidados)
        {
            // The widest filter in the service: serie/numero, person and carrier lists, dates,
            // class and idFiltro are all handed to the repository, which returns its ObjGlobal
            // result.
            return new Alb_liqRepository(db, dataManager.Variables).Alb_liq_GetAlbaranesByCampanaSeccion(serieNumero, personas, seccion, campana, centro, empresa, tipoliquidacion, colSeries, fechaInicio, fechaFin, claseLiquidacion, idFiltro, transportistas, repetirAlbaranesLiquidados);
        }

        /// <summary>
        /// Section existence is checked through the DataManager, not through a repository on db.
        /// </summary>
        public bool Existe_seccion(Int32 seccion)
        {
            return dataManager.Existe_seccion(seccion);
        }

        public Iva Ivas_GetByIvaReIrpf(decimal? iva, decimal? re)
        {
            // The IVA lookups each use their own repository on the shared context. Null iva or re
            // values are forwarded as they are.
            return new IvaRepository(db, dataManager.Variables).GetByIvaReIrpf(iva, re);
        }

        public Iva Ivas_GetByAuxCodigo(string auxCodigo)
        {
            return new IvaRepository(db, dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }

        public Ivas_grupos_articulos Ivas_grupos_articulos_GetByAuxCodigo(string auxCodigo)
        {
            return new Ivas_grupos_articulosRepository(db, dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }

        public Ivas_grupos_personas Ivas_grupos_personas_GetByAuxCodigo(string auxCodigo)
        {
            return new Ivas_grupos_personasRepository(db, dataManager.Variables).GetByAuxCodigo(auxCodigo);
        }
    }
}

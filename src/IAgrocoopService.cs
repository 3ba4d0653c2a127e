/*
 * Defines the WCF service contract that clients call: each member marked [OperationContract]
 * becomes a remote operation, and the RefrescaEstocTemporal overload without that attribute is not
 * part of the contract. The operations fall into a few groups. There is a connection and version
 * group (SetServer, SetDatabase, SetLogin, version checks and the setup download). There are
 * generic operations keyed by TipoObjeto, ListadosEnum or OperacionEspecial that carry their
 * payload in ObjGlobal. The rest are per-table reads, existence checks and bulk updates keyed by
 * serie/numero pairs, Guids or codes. Several paged reads come as a page-count operation plus a
 * page fetch that take the same filter arguments. Update-style operations answer in several
 * shapes: ClsEstado<T>, ObjGlobal, bool or nothing.
 */
using AgrocoopDataDTOs;
using AgrocoopEntities;
using CDMelnolixEntities;
using Globales;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.ServiceModel;

namespace AgrocoopServiceNetTcp
{
    /// <summary>
    /// Interfaz del servicio.
    /// </summary>
    [ServiceContract]
    public interface IAgrocoopService
    {

        #region HELP
        /// <summary>
        /// Obtener cuenta absoluta.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int GetCuenta();
        #endregion

        #region GESTION

        /// <summary>
        /// Takes no arguments, so anything it needs beyond the call itself must already be known to
        /// the service. The result is wrapped in ClsEstado&lt;bool&gt; rather than returned as a
        /// bare bool.
        /// </summary>
        [OperationContract]
        ClsEstado<bool> ActualizarBDMelnolix();

        /// <summary>
        /// Same call shape as ActualizarBDMelnolix: no arguments and a ClsEstado&lt;bool&gt; reply.
        /// </summary>
        [OperationContract]
        ClsEstado<bool> ActualizarEmpresa();

        /// <summary>
        /// Comprueba si los parametros que se pasan son correctos para crear una cadena.
        /// </summary>
        /// <param name="usuario"></param>
        /// <param name="pwd"></param>
        /// <param name="bd"></param>
        /// <param name="server"></param>
        /// <param name="nombreAplicacion"></param>
        [OperationContract]
        void CompruebaCadenaConexion(string usuario, string pwd, string bd, string server, string nombreAplicacion);

        /// <summary>
        /// ¿Existe una nueva versión de la aplicación?
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ObjGlobal HasNewVersion();

        /// <summary>
        /// Obtener número de versión del programa instalado.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string GetVersion();

        /// <summary>
        /// Actualiza la información de la versión en la aplicación.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ClsEstado<bool> RefreshVersion();

        /// <summary>
        /// Descargar instalador.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Stream DownloadSetup();

        /// <summary>
        /// Seleccionar una base de datos.
        /// </summary>
        /// <param name="BaseDades"></param>
        [OperationContract]
        void SetDatabase(string BaseDades);

        /// <summary>
        /// Seleccionar un servidor.
        /// </summary>
        /// <param name="IDServidor"></param>
        [OperationContract]
        void SetServer(string IDServidor);

        /// <summary>
        /// Introducir usuario y password para poder realizar conexiones.
        /// </summary>
        /// <param name="IDServidor"></param>
        /// <param name="IDUsuari"></param>
        /// <param name="IDPassword"></param>
        /// <param name="nombreAplicacion"></param>
        [OperationContract]
        Usuario SetLogin(string IDServidor, string IDUsuari, string IDPassword, string nombreAplicacion);

        /// <summary>
        /// Cambiar el password de un usuario.
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="NouPassword"></param>
        [OperationContract]
        bool CambiaPassword(string Id, string NouPassword);
        #endregion

        #region EMPRESAS

        /// <summary>
        /// Keyed by the same user-plus-application pair of strings as GetApp_Usuario and
        /// BorrarAppUsuario. The list arrives inside ClsEstado, so callers take it from there
        /// rather than receiving it directly.
        /// </summary>
        [OperationContract]
        ClsEstado<List<ClsEmpresa>> TornaEmpreses(String idUsuario, String NomAplicacio);

        /// <summary>
        /// Torna una llista amb la consulta Sql que se li pasi, pot retornar l'error si no tornen dades?
        /// </summary>
        /// <param name="Sql"></param>
        /// <param name="Simulacion"></param>
        /// <returns></returns>
        [OperationContract]
        ObjGlobal ObjGlobalConsultaSql(string Sql, Boolean Simulacion);

        #endregion

        #region PERSONALIZADOS
        //METODOS CON FILTROS
        [OperationContract]
        DataSet TornaDataSetConsulta(String Sql);

        /// <summary>
        /// Takes the same single SQL string as TornaDataSetConsulta but answers with one DataTable.
        /// A DataTable crossing a WCF boundary can only be serialized when its TableName is set, so
        /// the service side must name the table before returning it.
        /// </summary>
        [OperationContract]
        DataTable TornaDataTableConsulta(String Sql);

        /// <summary>
        /// Of the nine arguments, only centro and AFecha are nullable; all the others must be
        /// supplied. The boolean selects between the two behaviours its name pairs, so one
        /// operation serves both paths and returns a DataSet either way.
        /// </summary>
        [OperationContract]
        DataSet GetDatasetConsultaValidaEstoc(AgrocoopDataDTOs.TipoSerie TipoTemporal, bool ConsultarTrue_ValidarFalse, string usuario, string almacen, string articulo, string lote, int? centro, bool mostrarEtiquetas, DateTime? AFecha);

        /// <summary>
        /// The statement travels as finished SQL text built by the caller, as with
        /// TornaDataSetConsulta. EjecutarVariosSql further down is the batch form: it takes a
        /// string array and answers with ClsEstado&lt;DBNull&gt;.
        /// </summary>
        [OperationContract]
        Int32 EjecutarSql(String Sql);

        /// <summary>
        /// First of three operations that share the triple (BusquedaGeneral, NombreTabla, SqlAND).
        /// To page, call TornaDataSetBusquedaGeneralNPags and TornaDataSetBusquedaGeneralPaginado
        /// with the same three values. If any of them changes between the calls, the count
        /// describes a different result set than the pages.
        /// </summary>
        [OperationContract]
        DataSet TornaDataSetBusquedaGeneral(string BusquedaGeneral, string NombreTabla, string SqlAND);

        /// <summary>
        /// Only this paged form takes Orden. npag is an int here, whereas most other paged
        /// operations in this contract take a UInt16 page number.
        /// </summary>
        [OperationContract]
        DataSet TornaDataSetBusquedaGeneralPaginado(string BusquedaGeneral, string NombreTabla, string SqlAND, string Orden, int npag);

        /// <summary>
        /// Takes no Orden, since ordering does not change how many rows match the other three
        /// arguments.
        /// </summary>
        [OperationContract]
        int TornaDataSetBusquedaGeneralNPags(string BusquedaGeneral, string NombreTabla, string SqlAND);
        /// <summary>
        /// Takes only a table name, unlike the search operations above, which also take filter
        /// strings.
        /// </summary>
        [OperationContract]
        DataSet TornaDataSetCamposTabla(string NombreTabla);
        #endregion

        #region USUARIOS/APPUSUARIOS/APPEMPRESA/NOTAS
        /// <summary>
        /// Obtener información de usuarios.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IEnumerable<Usuario> GetUsuarios();


        /// <summary>
        /// Obtener información de un usuario.
        /// </summary>
        /// <param name="usuario"></param>
        /// <returns></returns>
        [OperationContract]
        Usuario GetUsuario(string usuario);

        /// <summary>
        /// Obtener información de un usuario.
        /// </summary>
        /// <param name="usuario"></param>
        /// <param name="aplicacion"></param>
        /// <returns></returns>
        [OperationContract]
        App_Usuario GetApp_Usuario(string usuario, string aplicacion);

        /// <summary>
        /// Guardar las empresas asociadas a un usuario.
        /// </summary>
        /// <param name="usuario"></param>
        /// <returns></returns>
        [OperationContract]
        ClsEstado<App_Usuario> GuardaUsuarioEmpresas(App_Usuario usuario);


        /// <summary>
        /// The whole App_Empresa object travels to the service rather than just its key, and the
        /// same type comes back inside ClsEstado.
        /// </summary>
        [OperationContract]
        ClsEstado<App_Empresa> BorraAppEmpresa(App_Empresa obj);

        /// <summary>
        /// Modificar un usuario.
        /// </summary>
        /// <param name="usuario"></param>
        /// <returns></returns>
        [OperationContract]
        ClsEstado<Usuario> GuardaUsuario(Usuario usuario);

        /// <summary>
        /// Unlike BorraAppEmpresa, the record is addressed by two strings instead of a full object,
        /// and the reply carries only a bool inside ClsEstado.
        /// </summary>
        [OperationContract]
        ClsEstado<bool> BorrarAppUsuario(string Id_usuario, string Aplicacion);

        /// <summary>
        /// Actualizar las Notas de un formulario.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [OperationContract]
        ClsEstado<Notas> UpdateNota(Notas obj);


        /// <summary>
        /// Obtener las notas de un formulario por aplicacion y usuario.
        /// </summary>
        /// <param name="nombre_aplicacion"></param>
        /// <param name="id_usuario"></param>
        /// <param name="formulario"></param>
        /// <returns></returns>
        [OperationContract]
        IEnumerable<Notas> GetNotas(string nombre_aplicacion, string id_usuario, string formulario);

        /// <summary>
        /// Obtener las configuraciones Guardadas de un Grid, de un Panel o de Ambas por aplicacion y usuario.
        /// </summary>
        /// <param name="nombre_aplicacion"></param>
        /// <param name="id_usuario"></param>
        /// <param name="formulario"></param>
        /// <returns></returns>
        [OperationContract]
        List<GridsPaneles> GetConfiguracionesGridPanel(string nombre_aplicacion, string id_usuario, string formulario);

        /// <summary>
        /// Crear/Modificar la configuración de un Grid o Panel.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [OperationContract]
        ClsEstado<GridsPaneles> UpdateGridsPaneles(GridsPaneles obj);

        /// <summary>
        /// Obtener la configuración de las actualizaciones de la BD de una aplicación.
        /// </summary>
        /// <param name="nombre_aplicacion"></param>
        /// <returns></returns>
        [OperationContract]
        Actualizaciones Actualizaciones_GetActualizacionById(string nombre_aplicacion);

        /// <summary>
        /// Crear/Modificar la configuración de actualizaciones
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [OperationContract]
        ClsEstado<Actualizaciones> Actualizaciones_UpdateActualizacion(Actualizaciones obj);

        #endregion

        #region SERIES

        /// <summary>
        /// Obtiene el número libre de una serie, actualiza su valor en la BD y devuelve el número.
        /// </summary>
        /// <param name="CodigoSerie"></param>
        /// <param name="tipo"></param>
        /// <returns></returns>
        [OperationContract]
        long GetNumeroLibreSeries(string CodigoSerie, TipoSerie tipo);

        /// <summary>
        /// Obtiene el último número de la serie + 1 SIN REALIZAR ACTUALIZACIONES
        /// </summary>
        /// <param name="CodigoSerie"></param>
        /// <param name="tipo"></param>
        /// <returns></returns>
        [OperationContract]
        long GetUltimoContadorMasUnoSeries(string CodigoSerie, TipoSerie tipo);
        #endregion

        #region GENERAL


        /// <summary>
        /// This is a void operation without IsOneWay, so it is still request-reply: the caller
        /// blocks until the service answers and receives any fault it raises.
        /// </summary>
        [OperationContract]
        void ParametrosAnalisisCompruebaParametrosFijos();
        #endregion //GENERAL

        #region PERSONAS
        /// <summary>
        /// The person is identified by a string code, while the address is identified by a Guid
        /// within that person.
        /// </summary>
        [OperationContract]
        Personas_direcciones GetDireccionPersona(string CodigoPersona, Guid CodigoDireccion);

        /// <summary>
        /// The default for incluirInactivas exists only for callers compiled against this
        /// interface. The service contract itself always carries the argument, so clients generated
        /// from metadata must pass it.
        /// </summary>
        [OperationContract]
        List<Personas_direcciones> GetDireccionesPersona(string CodigoPersona, bool incluirInactivas = false);

        /// <summary>
        /// AñadirNulo has no default here, unlike incluirInactivas on the previous operation, so
        /// every caller states it.
        /// </summary>
        [OperationContract]
        List<ColCombo> GetColComboDireccionesPersona(string CodigoPersona, bool AñadirNulo);

        /// <summary>
        /// Persona can be looked up by idExterno and dni together, by dni alone
        /// (Persona_GetByIdentificacion) or by idExterno alone (Persona_GetByIdExterno). Which
        /// operation a caller picks decides which keys it must know.
        /// </summary>
        [OperationContract]
        Persona Persona_GetByIdExternoDni(string idExterno, string dni);

        [OperationContract]
        Persona Persona_GetByIdentificacion(string dni);

        [OperationContract]
        Persona Persona_GetByIdExterno(string idExterno);

        /// <summary>
        /// Keyed by codigo rather than by the external or identification values used by the three
        /// lookups above.
        /// </summary>
        [OperationContract]
        Persona Persona_GetByCodigoIncludeDireccionesCuentas(string codigo);

        /// <summary>
        /// Answers with int?, so callers must handle a null result instead of assuming a value.
        /// </summary>
        [OperationContract]
        int? Persona_GetFormaPagoByCodigo(string codigo, bool cliente);


        /// <summary>
        /// personas is an IEnumerable&lt;string&gt;, so the caller's sequence is enumerated when
        /// the request is serialized. A deferred query passed here runs at that moment.
        /// </summary>
        [OperationContract]
        List<ContactoViewModel> Personas_GetContactos(IEnumerable<string> personas, List<int> listCargos, bool getEmail2);

        #endregion PERSONAS

        #region DOCUMENTOS_CONTABILIDAD

        #region ALBARANES_LIQUIDACION

        /// <summary>
        /// Retorna el número de registros de la BBDD que cumplen el filtro.
        /// </summary>
        /// <param name="persona"></param>
        /// <param name="articulo"></param>
        /// <param name="seccion"></param>
        /// <param name="campaña"></param>
        /// <param name="serie"></param>
        /// <param name="numero"></param>
        /// <param name="DesdeFecha"></param>
        /// <param name="HastaFecha"></param>
        /// <param name="NumRegistros"></param>
        /// <returns></returns>
        [OperationContract]
        int Alb_liq_GetWNumPagesFiltro(string persona, string articulo, int? seccion, int? campaña, string serie, long? numero, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros);


        /// <summary>
        /// Retorna los registros de la BBDD que cumplen el filtro.
        /// </summary>
        /// <param name="nPag"></param>
        /// <param name="persona"></param>
        /// <param name="articulo"></param>
        /// <param name="seccion"></param>
        /// <param name="campaña"></param>
        /// <param name="serie"></param>
        /// <param name="numero"></param>
        /// <param name="DesdeFecha"></param>
        /// <param name="HastaFecha"></param>
        /// <param name="NumRegistros"></param>
        /// <returns></returns>
        [OperationContract]
        List<Alb_liq> Alb_liq_GetWPagFiltro(UInt16 nPag, string persona, string articulo, int? seccion, int? campaña, string serie, long? numero, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros);

        /// <summary>
        /// Sections are addressed in two ways in this contract: by a string tipoSeccion, as here
        /// and in GetParametrosBySeccion, and by an int codigoSeccion or seccion, as in the
        /// Campañas operations.
        /// </summary>
        [OperationContract]
        List<SeccionesCombo> Secciones_GetByTipoSeccion(string tipoSeccion);

        /// <summary>
        /// A parcela is identified by the pair of finca and parcela ints, the same pair that
        /// Fincas_parcelas_Existe and Fincas_cultivos_GetByIdFincaParcela take.
        /// </summary>
        [OperationContract]
        List<Articulo> Alb_liq_GetArticulosByIdParcela(int codigoFinca, int codigoParcela);

        /// <summary>
        /// The (serie, numero) pair is the document key used across the contract. numero is long
        /// here, the same type as the Int64 written in operations such as Alb_venta_Existe.
        /// </summary>
        [OperationContract]
        bool Alb_liq_ExistsSerieNumero(string serie, long numero);

        /// <summary>
        /// Campañas_GetColComboBySeccion and Campañas_GetCampañasBySeccion take the same int. The
        /// first answers with combo entries and the second with full Campañas rows.
        /// </summary>
        [OperationContract]
        List<ColCombo> Campañas_GetColComboBySeccion(int codigoSeccion);

        [OperationContract]
        List<Campañas> Campañas_GetCampañasBySeccion(int codigoSeccion);

        /// <summary>
        /// Mixes both kinds of key: an int finca and a string tipoSeccion.
        /// </summary>
        [OperationContract]
        List<AlbaranLineaParticion> Alb_liq_GetProductoresByFincaSeccion(int idFinca, string tipoSeccion);

        /// <summary>
        /// Shares its (serie, numero) key with Alb_liq_GetByIdIncludesSafata. The two differ only
        /// in return content decided by the service.
        /// </summary>
        [OperationContract]
        Alb_liq Alb_liq_GetByIdIncludesTotal(string serie, long numero);

        [OperationContract]
        Alb_liq Alb_liq_GetByIdIncludesSafata(string serie, long numero);

        /// <summary>
        /// GetParametrosBySeccion and GetColComboParametrosBySeccion take the same string. The
        /// first answers with ParametroAnalisis rows and the second with combo entries.
        /// </summary>
        [OperationContract]
        List<ParametroAnalisis> GetParametrosBySeccion(string tiposeccion);

        [OperationContract]
        List<ColCombo> GetColComboParametrosBySeccion(string tiposeccion);


        /// <summary>
        /// campana and both dates are required, while seccion, centro, empresa and tipoliquidacion
        /// may be null. claseLiquidacion is a byte?, so it holds 0–255 or null, and
        /// repetirLiquidados is a bool? with three states: true, false and null.
        /// </summary>
        [OperationContract]
        List<V_Personas> Alb_liq_GetV_PersonasByCampanaSeccion(int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion,
            DateTime fechaInicio, DateTime fechaFin, List<string> colSeries, bool? repetirLiquidados, byte? claseLiquidacion);
        /// <summary>
        /// Has exactly the same parameter list as Alb_liq_GetV_PersonasByCampanaSeccion, so passing
        /// identical filters to both gives two person lists drawn from the same selection.
        /// </summary>
        [OperationContract]
        List<V_Personas> Alb_liq_GetTransportistasByCampanaSeccion(int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion,
            DateTime fechaInicio, DateTime fechaFin, List<string> colSeries, bool? repetirLiquidados, byte? claseLiquidacion);

        /// <summary>
        /// The filters differ from the two operations above in two ways. The dates are nullable
        /// here, and claseLiquidacion is a plain byte, so it must always be sent. The persons and
        /// transportistas are passed as two separate string lists.
        /// </summary>
        [OperationContract]
        ObjGlobal Alb_liq_GetAlbaranesByCampanaSeccion(SerieNumero serieNumero, List<string> personas, int? seccion, int campana, int? centro, int? empresa,
            short? tipoliquidacion, List<string> colSeries, DateTime? fechaInicio,
            DateTime? fechaFin, byte claseLiquidacion, string idFiltro, List<string> transportistas, bool? repetirAlbaranesLiquidados);


        /// <summary>
        /// Most *_GetByAuxCodigo operations in this contract take a string auxCodigo.
        /// Denom_origen_sellos_GetByAuxCodigo is the one that takes an int.
        /// </summary>
        [OperationContract]
        Alb_liq Alb_liq_GetByAuxCodigo(string auxCodigo);

        #endregion //ALBARANES_LIQUIDACION

        #region LIQUIDACIONES
        /// <summary>
        /// Dictionary keys are unique, so each key in the reply carries exactly one string. In
        /// contrast, Liquidaciones_Articulos_GetPreciosByCampanya maps each key to a list.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> Liquidaciones_GetSeriesPersonas(List<string> listPersonas);

        [OperationContract]
        Dictionary<string, List<Plantilla_parametros_liq_valor>> Liquidaciones_Articulos_GetPreciosByCampanya(List<string> articulos, int campanya);

        /// <summary>
        /// One persona is paired with many articulos, and the answer is a plain list rather than a
        /// dictionary, so callers find the entry they need themselves.
        /// </summary>
        [OperationContract]
        List<IvasPorcentajes> Liquidaciones_Articulos_PorcentajesIvaByPersona(string persona, List<string> articulos);

        /// <summary>
        /// Answers with ObjGlobal, whereas Control_importaciones_N43_UpdateAll, which has a
        /// similarly named list parameter, answers with ClsEstado.
        /// </summary>
        [OperationContract]
        ObjGlobal Liquidaciones_UpdateAll(List<Liquidacione> listImportaciones);

        [OperationContract]
        LiquidacionCampos Liquidacione_GetCamposReportBySerieNumero(string serie, long numero);

        /// <summary>
        /// Retorna los registros de la BBDD que cumplen los filtros.
        /// </summary>
        /// <param name="seccion"></param>
        /// <param name="campana"></param>
        /// <param name="centro"></param>
        /// <param name="empresa"></param>
        /// <param name="tipoliquidacion"></param>
        /// <param name="fechaInicio"></param>
        /// <param name="fechaFin"></param>
        /// <param name="clase"></param>
        /// <param name="includes"></param>
        /// <param name="listPersonas"></param>
        /// <returns></returns>
        [OperationContract]
        List<Liquidacione> Liquidaciones_GetLiquidacionesByClase(int seccion, int campana, int? centro, int? empresa, short tipoliquidacion, DateTime? fechaInicio, DateTime? fechaFin, short clase, bool includes, List<string> listPersonas);

        /// <summary>
        /// Liquidaciones are addressed here by long ids rather than by serie/numero.
        /// Liquidaciones_GetImportesPendientes takes the same List&lt;long&gt; and answers with a
        /// dictionary keyed by long.
        /// </summary>
        [OperationContract]
        List<Liquidacione> Liquidaciones_GetAllIdsLiquidacion(List<long> listLiquidaciones);

        /// <summary>
        /// Returns a non-nullable DateTime, so "no date" cannot come back as null.
        /// Parametros_GetFechaActualizaBD, by contrast, returns DateTime?.
        /// </summary>
        [OperationContract]
        DateTime Liquidaciones_GetLastFechaLiqDefinitiva();

        [OperationContract]
        bool Liquidaciones_ExistsSerieNumero(string serie, long numero);

        /// <summary>
        /// tipoRegimenSS is a byte, which limits it to 0–255.
        /// </summary>
        [OperationContract]
        bool Liquidaciones_ExistsBySeccionCampañaTipoRegimenNumLiqImportacio(int seccion, int campaña, byte tipoRegimenSS, long numLiqImportacio);

        [OperationContract]
        Liquidacione Liquidaciones_GetByIdIncludeLineas(string Serie, long Numero);

        /// <summary>
        /// Takes an IEnumerable&lt;string&gt;, which is enumerated when the request is serialized.
        /// The reply is keyed by string, one entry per key.
        /// </summary>
        [OperationContract]
        Dictionary<string, PorcentajeTipoIRPF> Personas_GetPorcentajesIRPF(IEnumerable<string> listPersonas);


        /// <summary>
        /// The reply's keys are long, the same type as the ids in listLiquidaciones.
        /// </summary>
        [OperationContract]
        Dictionary<long, LiquidacionImportesPendientesDTO> Liquidaciones_GetImportesPendientes(List<long> listLiquidaciones);

        #endregion //LIQUIDACIONES

        #region PAGOS

        /// <summary>
        /// Both lists travel in one request, so the service receives the payments and the
        /// vencimientos together. The reply wraps a single Pagos_cuenta rather than a list.
        /// </summary>
        [OperationContract]
        ClsEstado<Pagos_cuenta> Pagos_cuenta_UpdateAll(List<Pagos_cuenta> listPagos, List<cartera_vencimientos> listaVencimientos);

        #endregion PAGOS

        #region IVAS
        /// <summary>
        /// Same parameter type and return type as Campañas_GetCampañasBySeccion above.
        /// </summary>
        [OperationContract]
        List<Campañas> GetCampañasSeccion(int seccion);

        /// <summary>
        /// Both arguments are nullable decimals, so either rate can be sent as null.
        /// </summary>
        [OperationContract]
        Iva Ivas_GetByIvaReIrpf(decimal? iva, decimal? re);

        [OperationContract]
        Ivas_grupos_articulos Ivas_grupos_articulos_GetByAuxCodigo(string auxCodigo);

        [OperationContract]
        Ivas_grupos_personas Ivas_grupos_personas_GetByAuxCodigo(string auxCodigo);

        [OperationContract]
        Iva Ivas_GetByAuxCodigo(string auxCodigo);


        /// <summary>
        /// Obtiene el Iva correspondiente a la combinación de parámetros. En el caso que existan varios resolutorios, se obtiene el último por fecha desde en la tabla Ivas_grupos_personas.
        /// </summary>
        /// <param name="Persona"></param>
        /// <param name="Articulo"></param>
        /// <returns></returns>
        [OperationContract]
        Iva Ivas_GetByGrupoIvaVentasPersonaGrupoIvaArticulo(string Persona, string Articulo);

        /// <summary>
        /// Obtiene el Iva correspondiente a la combinación de parámetros. En el caso que existan varios resolutorios, se obtiene el último por fecha desde en la tabla Ivas_grupos_personas.
        /// </summary>
        /// <param name="Persona"></param>
        /// <param name="Articulo"></param>
        /// <returns></returns>
        [OperationContract]
        Iva Ivas_GetByGrupoIvaComprasPersonaGrupoIvaArticulo(string Persona, string Articulo);
        #endregion IVAS

        #region UNIDADES
        [OperationContract]
        Unidade Unidades_GetByAuxCodigo(string auxCodigo);
        #endregion UNIDADES

        #region DIVISAS

        /// <summary>
        /// #region blocks affect only the editor. This operation sits inside DIVISAS, while the
        /// CAT_FITOSANITARIOS region below is empty, and moving it would not change the contract.
        /// </summary>
        [OperationContract]
        Cat_fitosanitarios Cat_fitosanitarios_GetByAuxCodigo(string auxCodigo);

        [OperationContract]
        Divisa Divisas_GetByAuxCodigo(string auxCodigo);

        /// <summary>
        /// Returns an Int16, the same type that Denom_origen_Existe and getDOVariedadLimites take
        /// as their code, so the value can be passed straight to either.
        /// </summary>
        [OperationContract]
        Int16 Denom_origen_sellos_GetCodigoDoByCodigoRvc(string codigoRvc);

        /// <summary>
        /// This is the only GetByAuxCodigo variant here that takes an int instead of a string.
        /// </summary>
        [OperationContract]
        Denom_origen_sellos Denom_origen_sellos_GetByAuxCodigo(int auxCodigo);

        [OperationContract]
        bool Denom_origen_Existe(Int16 codigo);

        [OperationContract]
        Idioma Idiomas_GetByAuxCodigo(string auxCodigo);
        #endregion DIVISAS

        #region CAT_FITOSANITARIOS
        #endregion CAT_FITOSANITARIOS

        #region FORMAS_PAGO
        [OperationContract]
        Formas_de_pago Formas_de_pago_GetByAuxCodigo(string auxCodigo);
        #endregion FORMAS_PAGO

        #region FACTURAS_VENTA
        /// <summary>
        /// Three reads share the (Serie, Numero) key: this one returns only the lines,
        /// Facturas_venta_GetByIdIncludeLineas returns the header with its lines, and
        /// Facturas_venta_GetByIdOnlyTablasFactura has a third variant of the content.
        /// </summary>
        [OperationContract]
        List<Facturas_venta_lineas> Facturas_venta_lineas_GetByFactura(string Serie, long Numero);

        [OperationContract]
        Facturas_venta Facturas_venta_GetByIdIncludeLineas(string Serie, long Numero);

        [OperationContract]
        Facturas_venta Facturas_venta_GetByIdOnlyTablasFactura(string Serie, long Numero);

        [OperationContract]
        Fac_compra Fac_compra_GetByIdOnlyTablasFactura(string Serie, long Numero);

        [OperationContract]
        List<Fac_compra_lineas> Fac_compra_lineas_GetByFactura(string Serie, long Numero);

        /// <summary>
        /// A single line is addressed by serie, numero and a short linea. short is Int16, the same
        /// type used by the Alb_venta, Alb_compra and Ped_* line lookups.
        /// </summary>
        [OperationContract]
        Fac_compra_lineas Fac_compra_linea_GetBySerieNumeroLinea(string serie, long numero, short linea);

        [OperationContract]
        Fac_compra Fac_compra_GetByIdIncludeLineas(string Serie, long Numero);

        /// <summary>
        /// Takes a list of long alongside the documents and answers with a list of long inside
        /// ClsEstado.
        /// </summary>
        [OperationContract]
        ClsEstado<List<long>> Facturas_venta_UpdateAll(List<Facturas_venta> obj, List<long> Patrones);


        /// <summary>
        /// numeroDesde and numeroHasta are decimals here, although numero is long elsewhere.
        /// contratos and hojasCarga default to false only for callers compiled against this
        /// interface. Clients built from service metadata still send every flag.
        /// </summary>
        [OperationContract]
        List<DocumentosEstado> Facturas_venta_GetDocumentosEstados(string cliente, string serie, string articulo, int? centro, decimal numeroDesde, decimal numeroHasta, DateTime fechaDesde, DateTime fechaHasta, bool isVenta, bool presupuestos, bool pedidos, bool albaranes, bool contratos = false, bool hojasCarga = false);


        /// <summary>
        /// The reply is declared as IEnumerable, so WCF enumerates it while serializing, after the
        /// method has returned. Any deferred sequence the service returns must still be readable at
        /// that point. Clients receive a materialized collection.
        /// </summary>
        [OperationContract]
        IEnumerable<DocumentacionElectronicaInfo> Facturas_venta_GetFacturacionElectronicaInformacion(IEnumerable<FacturacionCondicion> ListCondiciones);


        /// <summary>
        /// Takes a single FacturacionCondicion, while the previous operation takes a collection of
        /// them.
        /// </summary>
        [OperationContract]
        List<VentasClienteArticulo> Facturas_venta_GetVentasClienteArticulo(FacturacionCondicion condicion);


        [OperationContract]
        ClsEstado<Facturas_simpl_cabecera> Facturas_simpl_cabecera_UpdateAll(Facturas_simpl_cabecera obj, string usuario);

        /// <summary>
        /// fk_forma_pago is a plain int here, while Persona_GetFormaPagoByCodigo returns an int?. A
        /// null from that call cannot be passed through unchanged.
        /// </summary>
        [OperationContract]
        ObjGlobal Facturas_simpl_cabecera_GenerateAlbaranFromFacturaSimpl(Facturas_simpl_cabecera obj, string usuario, int fk_forma_pago, string seriePorPc);

        #endregion FACTURAS_VENTA

        #region TPV

        /// <summary>
        /// All three filters are nullable, so any of them can be left out of the request.
        /// </summary>
        [OperationContract]
        List<Movimientos_caja> Movimientos_caja_GetByTerminalFecha(short? terminal, DateTime? fechaDesde, DateTime? fechaHasta);

        [OperationContract]
        ClsEstado<Cierres_caja> Cierres_caja_UpdateAll(Cierres_caja obj);
        #endregion TPV

        #region ACTIVOS
        [OperationContract]
        Activo Activos_GetByIdIncludeDefault(string Codigo);
        #endregion ACTIVOS

        #region ARTICULOS
        [OperationContract]
        Articulo Articulos_GetByIdIncludeDefault(string Codigo);

        /// <summary>
        /// Returns a bare decimal, so the reply has no way to express "no price" as null.
        /// Articulos_GetPrecioArticuloClienteTarifa adds tarifaCliente (byte?) and
        /// tarifaIvaIncluido (bool?) and answers with a PrecioTarifa object.
        /// </summary>
        [OperationContract]
        decimal Articulos_GetPrecioArticuloCliente(string articulo, string cliente, string representante, decimal? cantidad, DateTime fecha, TipoTarifaEnum tipoTarifa);

        [OperationContract]
        PrecioTarifa Articulos_GetPrecioArticuloClienteTarifa(string articulo, string cliente, string representante, decimal? cantidad, byte? tarifaCliente, DateTime fecha, TipoTarifaEnum tipoTarifa, bool? tarifaIvaIncluido);

        [OperationContract]
        DescuentosDTO Articulos_GetDescuentoArticuloCliente(string SerieTipoDocOrigen, string articulo, string cliente, DateTime fecha, TipoTarifaEnum tipoTarifa);

        [OperationContract]
        Articulo Articulos_GetByAuxCodigo(string auxCodigo);

        /// <summary>
        /// Articulos_GetByIds and V_ArticulosNombre_GetByIds take the same List&lt;string&gt;. The
        /// first returns Articulo entities and the second returns V_ArticulosNombre rows.
        /// </summary>
        [OperationContract]
        List<Articulo> Articulos_GetByIds(List<string> codigosArticulo);

        [OperationContract]
        List<V_ArticulosNombre> V_ArticulosNombre_GetByIds(List<string> codigosArticulo);

        [OperationContract]
        decimal Articulo_GetPesoTeoricoById(string codigo);

        #endregion ARTICULOS

        #region ASIENTOS_CUENTAS_CONTABLES

        [OperationContract]
        bool Asientos_cuentas_contables_ExistsCodigo(string codigo);
        #endregion ASIENTOS_CUENTAS_CONTABLES

        #region ASIENTOS_CONTABLES

        /// <summary>
        /// The asiento is keyed by an Int16, which limits the value to -32768..32767.
        /// </summary>
        [OperationContract]
        bool HasAsientoReferences(Int16 idAsiento);

        [OperationContract]
        Asientos_linea Asientos_Linea_GetByIdIncludesTotal(Guid id);

        /// <summary>
        /// codigoReparto is a short?, the same type returned by
        /// Asientos_codigos_reparto_GetByProyecto and Asientos_codigos_reparto_GetByPersona, so
        /// their result can be passed here unchanged, including null.
        /// </summary>
        [OperationContract]
        string GetValoresAsientos(string sqlOperacion, Char tipo, DateTime fechaInicio, DateTime fechaFin, short? codigoReparto);

        [OperationContract]
        bool Asientos_cartera_ExistsNumAsiento(Int16 codigoEjercicio, decimal numeroAsiento);

        [OperationContract]
        List<cartera_vencimientos> cartera_vencimientos_GetByIdListIncludes(List<Guid> listIds);

        /// <summary>
        /// Both lines go in one request, so the service receives the entry and its counterpart
        /// together.
        /// </summary>
        [OperationContract]
        ClsEstado<Asientos_linea> Asientos_linea_Update_Contrapartida(Asientos_linea Entitat, Asientos_linea Contrapartida);

        /// <summary>
        /// The two out decimals travel back in the same reply as the list. The caller sees them
        /// only after the call returns, and WCF does not send their initial values to the service.
        /// </summary>
        [OperationContract]
        List<V_AsientosCabecera> V_AsientosCabecera_GetByCuenta(out decimal saldoAnterior, out decimal saldoActual, string codigoCuenta, DateTime desde, DateTime hasta);

        /// <summary>
        /// Llamadas de balance separadas por cuenta contable. Presentando en cada llamada el detalle y el acumulado.
        /// </summary>
        /// <param name="fechaInicioDetalle"></param>
        /// <param name="fechaFinDetalle"></param>
        /// <param name="fechaInicioAcumulado"></param>
        /// <param name="fechaFinAcumulado"></param>
        /// <returns></returns>
        [OperationContract]
        List<LineaBalance> Asientos_Lineas_GetBalance(DateTime fechaInicioDetalle, DateTime fechaFinDetalle, DateTime fechaInicioAcumulado, DateTime fechaFinAcumulado);

        [OperationContract]
        short? Asientos_codigos_reparto_GetByProyecto(String codigoProyecto);

        [OperationContract]
        short? Asientos_codigos_reparto_GetByPersona(String codigoPersona);

        #endregion ASIENTOS_CONTABLES

        #region CARTERA_VENCIMIENTOS

        /// <summary>
        /// The return type is written in full because the using Globales directive does not bring
        /// nested namespaces such as Globales.ClasesGlobales.Vencimientos into scope. All four
        /// DateTime arguments are required.
        /// </summary>
        [OperationContract]
        List<Globales.ClasesGlobales.Vencimientos.VencimientoDTO> cartera_vencimientos_GetDTOByFechaInicioFechaFin(bool CobradoPagado, DateTime fechaInicio, DateTime fechaFin, DateTime FechaInicioPrevision);

        #endregion CARTERA_VENCIMIENTOS

        #endregion DOCUMENTOS_CONTABILIDAD

        #region DATOS_ADICIONALES


        #region DOCUMENTACION

        [OperationContract]
        bool Documentacion_tipos_ExistsCodigo(Int16 codigo);

        /// <summary>
        /// Answers with Int64, so values above Int32.MaxValue (2,147,483,647) fit without overflow.
        /// </summary>
        [OperationContract]
        Int64 GetBytesFileInfo(String fileName);

        [OperationContract]
        ClsEstado<Documentacion> Documentacion_UpdateClienteArticulo(Documentacion objCliente, Documentacion objArticulo);

        /// <summary>
        /// The payload type is Object. Whatever runtime type the service places there, other than
        /// primitives, must be a known type to the WCF serializer, or the reply fails to serialize.
        /// The same applies to Documentacion_DeleteDocumentacionFromDate.
        /// </summary>
        [OperationContract]
        ClsEstado<Object> Documentacion_GenerateDocumentacionFromFiles();

        [OperationContract]
        ClsEstado<Object> Documentacion_DeleteDocumentacionFromDate(DateTime date);

        [OperationContract]
        List<V_Documentacion> Documentacion_GetDocumentacionGeneral();

        #endregion DOCUMENTACION

        #region MUNICIPIOS

        /// <summary>
        /// Municipios are keyed by Guid, the same type Codigos_postales_Existe takes as
        /// codigoMunicipio.
        /// </summary>
        [OperationContract]
        string Municipio_getDescripcion(Guid Codigo);
        #endregion MUNICIPIOS

        #region CODIGOS_POSTALES

        /// <summary>
        /// Two further lookups reach a Municipio by string keys: this one by postal code, and
        /// Municipio_GetByCodigoIne by INE code.
        /// </summary>
        [OperationContract]
        Municipio Municipio_GetByPrimerCodigoPostal(string codigopostal);

        [OperationContract]
        Municipio Municipio_GetByCodigoIne(string codigoIne);


        [OperationContract]
        bool Codigos_postales_Existe(Guid codigoMunicipio, string codigoPostal);
        #endregion CODIGOS_POSTALES

        #region CAMPOS_USUARIO

        /// <summary>
        /// The selector is a Byte, so it can hold only 0–255.
        /// </summary>
        [OperationContract]
        List<Campos_usuario> Campos_usuario_GetAllIncludesByTipo(Byte cliente_articulo);
        #endregion CAMPOS_USUARIO

        #region TAGS

        /// <summary>
        /// Takes the same serie-tipo-doc plus user pair as RefrescaEstocTemporal, which works on
        /// the same Movimientos_temporales type.
        /// </summary>
        [OperationContract]
        Boolean Movimientos_temporales_DeleteAllByTipus(string serieTipoDoc, string usuario);

        [OperationContract]
        List<String> Tags_descripciones_GetAllDesc();

        /// <summary>
        /// Only the persons variant takes CodigoRepresentanteConectado; Tags_GetArticulosByTag
        /// filters by tag alone.
        /// </summary>
        [OperationContract]
        List<V_Personas> Tags_GetPersonasByTag(string tag, string CodigoRepresentanteConectado);

        [OperationContract]
        List<V_ArticulosNombre> Tags_GetArticulosByTag(string tag);
        #endregion TAGS

        #region V_PERSONAS

        [OperationContract]
        List<V_Personas> V_Personas_GetByIds(List<string> codigosPersona);

        /// <summary>
        /// TipoPersona is an enum. The WCF data contract serializer rejects values that are not
        /// defined members of that enum, so a value produced by a cast must match a declared
        /// member.
        /// </summary>
        [OperationContract]
        List<V_Personas> PersonasNombre_GetByTipoPersona(TipoPersona tipoPersona);
        #endregion V_PERSONAS

        #endregion DATOS_ADICIONALES

        #region BANCOS

        #region CONTROL_IMPORTACIONES_N43

        [OperationContract]
        ClsEstado<Control_importaciones_N43> Control_importaciones_N43_UpdateAll(List<Control_importaciones_N43> listImportaciones);
        #endregion CONTROL_IMPORTACIONES_N43

        #region RELACION_CONCEPTOS_PROPIOS_BANCO

        [OperationContract]
        bool Relacion_Conceptos_propios_banco_ExistsRelacion(long Id, string fkEntidad, short fkConcepto, string idConceptoBanco);
        #endregion RELACION_CONCEPTOS_PROPIOS_BANCO

        #region MOVIMIENTOS_N43

        [OperationContract]
        List<V_MovimientosN43Descripciones> Movimientos_N43_GetByEntidad(string entidad, bool isAutomatic);

        /// <summary>
        /// Three different entities travel in one request: the Movimientos_N43, a cartera_pagos and
        /// an Asientos_cabecera.
        /// </summary>
        [OperationContract]
        ClsEstado<Movimientos_N43> UpdateMovimientoVencimientos(Movimientos_N43 n43, cartera_pagos p, Asientos_cabecera c);
        #endregion MOVIMIENTOS_N43

        #endregion BANCOS

        #region SECCIONES

        #region TIPOS_SECCION

        #endregion CAMPANAS_SECCION

        #endregion SECCIONES

        #region VENTAS

        /// <summary>
        /// The values are Decimal?, so a key can be present with a null value, which is different
        /// from the key being absent.
        /// </summary>
        [OperationContract]
        Dictionary<String, Decimal?> Facturas_venta_GetArticulosEstadisticaByCliente(String cliente);

        /// <summary>
        /// month is a plain int with no year beside it. The type does not restrict it to 1–12; any
        /// range check belongs to the service.
        /// </summary>
        [OperationContract]
        List<VentasInforme> VentasInforme_GetByMes(int month);

        [OperationContract]
        List<PeriodicidadClientes> Estadisticas_GetPeriodicidadClientes(int month);

        #endregion VENTAS

        #region INVENTARIOS

        [OperationContract]
        bool Inventario_cabecera_ExistsSerieNumero(Guid id, string serie, long numero);

        [OperationContract]
        Inventario_cabecera Inventario_cabecera_GetByIdIncludesAll(Guid codigo);

        /// <summary>
        /// A ref parameter travels in both the request and the reply. The caller's list variable is
        /// replaced by the list that the reply carries back.
        /// </summary>
        [OperationContract]
        void Inventario_GetCantidadTeorica(DateTime fecha, ref List<InventarioStock> lista);

        #endregion INVENTARIOS

        #region MOVIMIENTOS

        #region MOVIMIENTOS

        [OperationContract]
        List<Movimiento> Movimientos_GetByTipoMovimientoNumero(string tipoMov, long numero);

        /// <summary>
        /// Deletion uses the same tipoMov and numero as Movimientos_GetByTipoMovimientoNumero, plus
        /// a serieTipoDoc. It is request-reply even though it returns nothing.
        /// </summary>
        [OperationContract]
        void Movimientos_DeleteByTipoMovimientoSerieNumero(string serieTipoDoc, string tipoMov, long numero);

        [OperationContract]
        Movimiento Movimientos_GetByAuxCodigo(string auxCodigo);

        /// <summary>
        /// Returns Int32?, so callers must handle a null answer.
        /// </summary>
        [OperationContract]
        Int32? Movimientos_GetNumeroLineaLibre(string tipoMov);
        #endregion MOVIMIENTOS

        #region V_MOVIMIENTOS

        [OperationContract]
        List<V_Movimientos> V_Movimientos_GetByLote(string lote);

        /// <summary>
        /// Bottom-up and top-down iteration take the same arguments: a Guid start and an int
        /// maxNiveles that caps the depth. The type places no limit on how large or small that cap
        /// is.
        /// </summary>
        [OperationContract]
        List<MovimientoIterativo> V_Movimientos_GetIteracionBottomUpById(Guid id, int maxNiveles);

        [OperationContract]
        List<MovimientoIterativo> V_Movimientos_GetIteracionTopDownById(Guid id, int maxNiveles);

        [OperationContract]
        List<ExistenciasArticuloFecha> Movimientos_GetExistenciasArticuloFecha(DateTime fecha);

        [OperationContract]
        List<ExistenciasArticuloFechaLote> Movimientos_GetListExistenciasArticuloFechaLote(string codigoArticulo, DateTime fecha, int? fkCentro);


        [OperationContract]
        List<ExistenciasArticuloFechaLoteMovimiento> Movimientos_GetMovimientosArticuloLoteFecha(int? fk_centro, string Fk_almacen, string lote, string Fk_articulo, DateTime fechaHasta);

        /// <summary>
        /// Its result type, List&lt;ExistenciasPmpArticuloLote&gt;, is exactly the
        /// listExistenciasPmp parameter of V_movimientos_CierreMovimientos, so this list can be
        /// passed straight to that operation.
        /// </summary>
        [OperationContract]
        List<ExistenciasPmpArticuloLote> V_movimientos_GetEstocPmpAFecha(DateTime fecha);

        /// <summary>
        /// Takes the fechaCierre alongside the list, so the list should describe existences for the
        /// date it was produced with.
        /// </summary>
        [OperationContract]
        ObjGlobal V_movimientos_CierreMovimientos(DateTime fechaCierre, List<ExistenciasPmpArticuloLote> listExistenciasPmp);

        #endregion V_MOVIMIENTOS

        #endregion MOVIMIENTOS

        #region COMPONENTES_RECURSIVOS

        #region FINCAS

        [OperationContract]
        Productore Productore_GetByIdPersonaExterno(int idFinca, string tipoSeccion, string codigoExterno);

        [OperationContract]
        Finca Fincas_GetByIdIncludesTotal(int codigo);

        [OperationContract]
        List<FincasParcelasCombo> Fincas_parcelas_Combo_GetByIdFinca(int codigoFinca);

        [OperationContract]
        List<FincasCombo> Fincas_GetAllCombo();

        /// <summary>
        /// Takes the finca as a string, while the other finca operations here take an int.
        /// </summary>
        [OperationContract]
        Finca Fincas_GetByIdFinca(string idFinca);

        [OperationContract]
        Fincas_cultivos Fincas_cultivos_GetByIdFincaParcela(int idFinca, int idParcela);

        /// <summary>
        /// A cultivo is found here by finca, articulo and a start date, rather than by finca and
        /// parcela as in Fincas_cultivos_GetByIdFincaParcela.
        /// </summary>
        [OperationContract]
        Fincas_cultivos Fincas_cultivos_GetByIDFincaArticuloDesdeFecha(int idFinca, string articulo, DateTime desdefecha);

        [OperationContract]
        bool Fincas_parcelas_Existe(int idFinca, int idParcela);

        [OperationContract]
        bool Fincas_Existe(int idFinca);

        [OperationContract]
        List<V_FincasProductoresDescripciones> V_FincasProductoresDescripciones_GetBySeccion(int codigoSeccion);

        [OperationContract]
        List<Fincas_parcelas> Fincas_parcelas_getByFinca(int CodigoFinca);


        #endregion FINCAS

        #region PLANTILLAS_TIPOS_LIQUIDACION

        [OperationContract]
        bool Plantillas_liquidacion_ExistsPrecioBase(Int32 seccion, Int32 campanya, String articulo);
        #endregion PLANTILLAS_TIPOS_LIQUIDACION

        #endregion COMPONENTES_RECURSIVOS

        #region Albaranes_venta

        [OperationContract]
        List<Alb_venta_lineas> Alb_venta_lineas_GetBySerieNumero(string Serie, Int64 Numero);

        [OperationContract]
        Alb_venta Alb_venta_GetByIdIncludeLineas(string Serie, long Numero);

        /// <summary>
        /// Lines can be fetched in two ways: by Guid ids here, or by (serie, numero, linea) through
        /// Alb_venta_linea_GetBySerieNumeroLinea.
        /// </summary>
        [OperationContract]
        List<Alb_venta_lineas> Alb_venta_lineas_GetByIds(List<Guid> listIds);

        [OperationContract]
        Boolean Alb_venta_Existe(string serie, Int64 numero);

        [OperationContract]
        Alb_venta_lineas Alb_venta_linea_GetBySerieNumeroLinea(String serie, Int64 numero, Int16 linea);

        /// <summary>
        /// The header and all its albaranes travel together in one request. The reply lists
        /// SerieNumero keys inside ClsEstado.
        /// </summary>
        [OperationContract]
        ClsEstado<List<SerieNumero>> Alb_venta_UpdateHojaCargaAlbaranes(Hoja_carga_cabecera hojaCarga, List<Alb_venta> listAlbaranes);

        #endregion Albaranes_venta

        #region Presupuestos_venta

        [OperationContract]
        List<Pres_venta_lineas> Pres_venta_lineas_GetByIds(List<Guid> listIds);

        [OperationContract]
        Pres_venta Pres_venta_GetByIdIncludeLineas(string Serie, long Numero);
        #endregion Presupuestos_venta

        #region Pedidos_venta

        [OperationContract]
        Ped_venta Ped_venta_GetByIdIncludeLineas(string Serie, long Numero);

        [OperationContract]
        List<Ped_venta_lineas> Ped_venta_lineas_GetByIds(List<Guid> listIds);

        [OperationContract]
        Boolean Ped_venta_Existe(string serie, Int64 numero);

        [OperationContract]
        List<Ped_venta_lineas> Ped_venta_lineas_GetBySerieNumero(string Serie, Int64 Numero);

        [OperationContract]
        Ped_venta_lineas Ped_venta_linea_GetBySerieNumeroLinea(String serie, Int64 numero, Int16 linea);
        #endregion Pedidos_venta

        #region Albaranes_compra

        [OperationContract]
        Alb_compra Alb_compra_GetByIdIncludeLineas(string Serie, long Numero);

        [OperationContract]
        Dictionary<string, List<Alb_compra>> Alb_compra_GetAllBySerieFechaClientes(List<string> series, DateTime desde, DateTime hasta, List<string> ListClientes);

        [OperationContract]
        List<Alb_compra_lineas> Alb_compra_lineas_GetByIds(List<Guid> listIds);

        [OperationContract]
        Boolean Alb_compra_Existe(string serie, Int64 numero);

        [OperationContract]
        List<Alb_compra_lineas> Alb_compra_lineas_GetBySerieNumero(string Serie, Int64 Numero);

        [OperationContract]
        Alb_compra_lineas Alb_compra_linea_GetBySerieNumeroLinea(String serie, Int64 numero, Int16 linea);
        #endregion Albaranes_compra

        #region Pedidos_compra

        [OperationContract]
        Ped_compra Ped_compra_GetByIdIncludeLineas(string Serie, long Numero);

        #endregion Pedidos_compra

        #region CONTRATOS_COMPRA
        [OperationContract]
        Contratos_compra Contratos_compra_GetByIdIncludeLineas(string Serie, long Numero);

        #endregion CONTRATOS_COMPRA

        #region CONTRATOS_VENTA
        [OperationContract]
        Contratos_venta Contratos_venta_GetByIdIncludeLineas(string Serie, long Numero);

        #endregion CONTRATOS_VENTA

        #region Pedidos_compra

        /// <summary>
        /// This second Pedidos_compra region is separate from the earlier one with the same name,
        /// which makes no difference to the contract.
        /// </summary>
        [OperationContract]
        List<Ped_compra_lineas> Ped_compra_lineas_GetByIds(List<Guid> listIds);

        [OperationContract]
        Boolean Ped_compra_Existe(string serie, Int64 numero);

        [OperationContract]
        List<Ped_compra_lineas> Ped_compra_lineas_GetBySerieNumero(string Serie, Int64 Numero);

        [OperationContract]
        Ped_compra_lineas Ped_compra_linea_GetBySerieNumeroLinea(String serie, Int64 numero, Int16 linea);
        #endregion Pedidos_compra

        #region Tipos_secciones
        /// <summary>
        /// A void, argument-free operation that is still request-reply, so the caller waits for it
        /// to finish.
        /// </summary>
        [OperationContract]
        void Tipos_secciones_CreaSiNoExisten();
        #endregion Tipos_secciones

        #region Incidencias


        /// <summary>
        /// Sends an Incidencia but receives a V_IncidenciasDescripciones, a different type from the
        /// one sent.
        /// </summary>
        [OperationContract]
        ClsEstado<V_IncidenciasDescripciones> Incidencias_UpdateIncidencia(Incidencia Pr);


        #region V_Incidencias

        /// <summary>
        /// The paged pair filters by user through an int? Usuario, whereas most user filters
        /// elsewhere are strings. nPag in the page fetch is a UInt16, so at most 65535 can be
        /// requested as a page number.
        /// </summary>
        [OperationContract]
        int V_IncidenciasDescripciones_GetFechasTopPages(DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros, int? Usuario);

        [OperationContract]
        List<V_IncidenciasDescripciones> V_IncidenciasDescripciones_GetFechasPag(UInt16 nPag, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros, int? Usuario);
        #endregion V_Incidencias


        #endregion Incidencias


        #region Usuario_incidencia

        /// <summary>
        /// All results come back only through the two out parameters, which the reply fills.
        /// Nothing is sent to the service in them.
        /// </summary>
        [OperationContract]
        void Usuario_incidencia_GetByUsuario(string usuario, out List<Usuario_incidencia> incidencias, out List<string> personas);

        /// <summary>
        /// Takes the same three pieces that Usuario_incidencia_GetByUsuario returns: the user, the
        /// incidence list and the persons list. A read-edit-write cycle can therefore pass them
        /// back unchanged in shape.
        /// </summary>
        [OperationContract]
        ClsEstado<Usuario_incidencia> Usuario_incidencia_Update(string usuario, List<Usuario_incidencia> tipoIncidencias, List<string> listPersonas);

        #endregion Usuario_incidencia

        #region IncidenciasControl


        [OperationContract]
        List<V_IncidenciaControl> V_IncidenciasDescripciones_GetIncidenciasControl(List<string> Proyectos, string TipoIncidencia);

        /// <summary>
        /// Takes IEnumerable&lt;V_IncidenciaControl&gt;, the element type that
        /// V_IncidenciasDescripciones_GetIncidenciasControl returns. The sequence is enumerated
        /// when the request is serialized.
        /// </summary>
        [OperationContract]
        ClsEstado<Incidencia> Incidencias_UpdateIncidenciasControl(IEnumerable<V_IncidenciaControl> list);

        [OperationContract]
        InformeSegurosTotal Incidencias_GetInformeSeguros();

        [OperationContract]
        ClsEstado<Incidencia> Incidencias_UpdateIncidencias(List<Incidencia> incidencias);

        #endregion IncidenciasControl


        #region TipoInforme

        /// <summary>
        /// Actualiza la Fecha del Parámetro si requiere algún informe Automático
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Boolean Parametro_UpdateFechaIfHasToPrintAutomatico();

        [OperationContract]
        List<Tipo_informe_parametros> Tipo_informe_parametros_GetInformesActualizar();

        #endregion TipoInforme


        #region Visitas

        /// <summary>
        /// Uses the same representante, year and month as
        /// Representante_visita_GetVisitasByIdRepresentante. The list to save is an IList and is
        /// sent in one request.
        /// </summary>
        [OperationContract]
        ClsEstado<Representante_visita> Representante_visita_UpdateAll(String representante, int year, int month, IList<Representante_visita> listVisitas);

        [OperationContract]
        List<Representante_visita> Representante_visita_GetVisitasByIdRepresentante(String idRepresentante, int year, int month);

        [OperationContract]
        bool Representante_visita_CheckAgentVisitsAllClients(string representante, IEnumerable<string> listCodigosPersona);

        [OperationContract]
        List<RepresentanteVisitasClienteService> Representante_visita_GetVisitasReportRepresentantesByFechas(List<String> listRepresentantes, DateTime fechaDesde, DateTime fechaHasta);


        #endregion Visitas

        #region Presupuestos/pedidos compra y venta

        /// <summary>
        /// There is no matching page-count operation in this contract for the two *_previo reads.
        /// nPag is a UInt16, so its range is 0–65535.
        /// </summary>
        [OperationContract]
        List<Ped_venta_previo> Ped_venta_previo_GetWPagIncludes(UInt16 nPag, String sqlWhere, String sqlAnd);

        [OperationContract]
        List<Alb_compra_previo> Alb_compra_previo_GetWPagIncludes(UInt16 nPag, String sqlWhere, String sqlAnd);


        #endregion Presupuestos/pedidos compra y venta

        #region OPs

        /// <summary>
        /// An Op can be reached by Guid (Op_GetByIdIncludes) or by serie and numero, with or
        /// without includes.
        /// </summary>
        [OperationContract]
        Op Op_GetByIdIncludes(Guid Id);

        [OperationContract]
        Op Op_GetBySerieNumeroIncludes(string serie, long numero);

        [OperationContract]
        Op Op_GetBySerieNumero(string serie, long numero);

        [OperationContract]
        List<ProduccionesMesArticulo> Op_GetProduccionesMesArticulo(int year);

        [OperationContract]
        List<ProduccionesPrevistasArticulo> OP_GetproduccionesPrevistasMes(DateTime fecha);

        [OperationContract]
        bool Op_ExisteSerieNumero(string codigoSerie, long numero);
        #endregion OPs

        #region OPControlPesosCabecera
        [OperationContract]
        List<OP_control_pesos_cabecera> OP_control_pesos_cabecera_GetByFechaInicio(DateTime fechaInicio, bool traerCabecerasConPesos);
        #endregion OPControlPesosCabecera

        #region ESCANDALLO

        [OperationContract]
        Escandallo_cabecera Escandallo_cabeceraGetByArticuloYFichaTecnicaIncludes(string codigoArticulo, string fichaTecnica);

        /// <summary>
        /// fecha is nullable here, while the ficha-técnica variant above takes a second string
        /// instead of a date.
        /// </summary>
        [OperationContract]
        Escandallo_cabecera Escandallo_cabeceraGetByArticuloIncludes(string codigoArticulo, DateTime? fecha);

        [OperationContract]
        EscandalloLineaViewModel Escandallo_GetEscandalloRecursivoByArticulo(string codigosArticulo);

        [OperationContract]
        bool Escandallo_ExistsEscandalloArticulo(string codigosArticulo);

        [OperationContract]
        string FT_Articulos_GetNewId(string codigoArticulo);

        [OperationContract]
        FT_articulos FT_Articulos_GetByIdIncludesBasic(string codigo_FT);
        #endregion ESCANDALLO

        #region Almacenes

        [OperationContract]
        List<AlmacenCantidades> Almacenes_GetCandidadesByCodigos(List<string> codigosAlmacen);

        #endregion  Almacenes

        #region DATISA

        /// <summary>
        /// Both DATISA operations take the same IntegracionDatisaDTO, so one dto can be used for
        /// the listing and then for the generation.
        /// </summary>
        [OperationContract]
        List<DATISADocumentoIntegrar> DATISA_GetDocumentosIntegrar(IntegracionDatisaDTO dto);

        [OperationContract]
        ObjGlobal DATISA_GenerarIntegracionContable(IntegracionDatisaDTO dto);

        #endregion DATISA

        #region UNIVERSAL

        /// <summary>
        /// TipoObjeto drives this and the other generic operations. As with any enum in a WCF
        /// message, only declared members serialize.
        /// </summary>
        [OperationContract]
        List<ColCombo> GetColComboUniversal(TipoObjeto tipo, bool AñadeNulo);

        #endregion UNIVERSAL

        #region NumeroLibre

        /// <summary>
        /// The reply type is object, so whatever runtime type the service returns must be a type
        /// the WCF serializer knows for that slot.
        /// </summary>
        [OperationContract]
        object GetNumeroLibre(TipoObjeto tipo);



        /// <summary>
        /// Shares the key (tipo, Serie, Numero) with Fecha_impresion_existe further down. The
        /// stored date comes back inside ClsEstado&lt;DateTime&gt;.
        /// </summary>
        [OperationContract]
        ClsEstado<DateTime> Fecha_impresion_update(TipoObjeto tipo, String Serie, long Numero, DateTime fecha);
        #endregion NumeroLibre

        #region Fecha_impresion

        [OperationContract]
        bool Fecha_impresion_existe(TipoObjeto tipo, String Serie, long Numero);
        #endregion Fecha_impresion

        #region Plantillas_reparto

        [OperationContract]
        List<Plantilla_repartos> Plantillas_reparto_GetAllIncludes();

        /// <summary>
        /// Both template codes are Int16? and can be sent as null independently.
        /// </summary>
        [OperationContract]
        List<Plantilla_repartos> Plantillas_reparto_GetBy2PlantillasIncludes(Int16? plantilla1, Int16? plantilla2);


        #endregion Plantillas_reparto

        #region Documentacion
        [OperationContract]
        List<Documentacion> Documentacion_GetByIdCliente(string codigo);

        /// <summary>
        /// DBNull as the type argument leaves ClsEstado with no meaningful payload, so only its
        /// outcome matters to the caller. The same holds for the database operations below.
        /// </summary>
        [OperationContract]
        ClsEstado<DBNull> EjecutarVariosSql(string[] sqls);

        #endregion Documentacion

        #region Parametros
        /// <summary>
        /// Returns DateTime?, while Parametros_UpdateFechaActualizaBD always takes a non-null
        /// DateTime.
        /// </summary>
        [OperationContract]
        DateTime? Parametros_GetFechaActualizaBD();

        [OperationContract]
        void Parametros_UpdateFechaActualizaBD(DateTime fecha);

        [OperationContract]
        ClsEstado<DBNull> CrearBaseDatos(String nombre);

        [OperationContract]
        ClsEstado<DBNull> BackupBaseDatos(String nombrebasedatos);

        [OperationContract]
        ClsEstado<DBNull> BorrarBaseDatos(String nombrebasedatos);

        [OperationContract]
        ClsEstado<DBNull> RestaurarBaseDatos(String nombrebasedatos, String ruta);

        [OperationContract]
        Parametro Parametros_RefrescaParametros();

        #endregion Parametros


        #region Retenciones
        [OperationContract]
        Retencione Retenciones_GetByAuxCodigo(string auxCodigo);
        #endregion Retenciones


        [OperationContract]
        List<InformacionFichero> GetEstructuraArchivos(string ruta);

        #region Lotes

        /// <summary>
        /// Three lot searches take different inputs. BuscaLotes takes a generic line and a
        /// BuscarLotesEnum. BuscaLotesFuncion adds a document, its associated documents and a
        /// cutoff date. BuscaLotesAlbVenta works on an Alb_venta_lineas.
        /// </summary>
        [OperationContract]
        ClsEstado<List<LineaLoteGenerica>> BuscaLotes(TipoSerie tipoSerie, string usuario, BuscarLotesEnum tipo, LineaLoteGenerica linea);

        [OperationContract]
        ObjGlobal BuscaLotesFuncion(SerieNumero docAValidar, List<SerieNumero> docsAsociados, DateTime fechaHasta, string usuario, BuscarLotesEnum tipo, LineaLoteGenerica linea);

        [OperationContract]
        ClsEstado<List<Alb_venta_lineas_lotes>> BuscaLotesAlbVenta(TipoSerie tipoSerie, string usuario, Alb_venta_lineas linea);

        #endregion
        #region Estock

        /// <summary>
        /// El ObjGlobal contiene un flag Error, un Msg y el estado de lineas como una lista de Movimientos_temporales
        /// </summary>
        /// <param name="serieTipoDoc"></param>
        /// <param name="Id_usuario"></param>
        /// <param name="Fecha_hora"></param>
        /// <param name="lineas"></param>
        /// <returns></returns>
        //Errores en el ObjGlobal: codError y desError
        ObjGlobal RefrescaEstocTemporal(string serieTipoDoc, string Id_usuario, DateTime Fecha_hora, ObjGlobal lineas);

        /// <summary>
        /// Only this overload carries [OperationContract]. The overload that takes an ObjGlobal and
        /// a Fecha_hora is not exposed to remote clients and is reachable only through code that
        /// holds an IAgrocoopService reference directly.
        /// </summary>
        [OperationContract]
        ObjGlobal RefrescaEstocTemporal(string SerieTipoDoc, string Id_usuario, List<Movimientos_temporales> lineas);

        #endregion Estock

        #region Series

        /// <summary>
        /// Takes its arguments in the order TipoSerie then codigo, whereas GetNumeroLibreSeries and
        /// GetUltimoContadorMasUnoSeries take the code first and the type second. Positional
        /// callers must watch the order.
        /// </summary>
        [OperationContract]
        void Series_ActualizaUltimoNumero(TipoSerie tipoSerie, string codigo, Int64 ultimoNumero);

        #endregion

        #region Validar
        /// <summary>
        /// The document being validated is a plain string here, while BuscaLotesFuncion takes its
        /// docAValidar as a SerieNumero. The associated documents use SerieNumero in both.
        /// </summary>
        [OperationContract]
        ObjGlobal ValidaEstocCualquierDocumento(string stringDocAValidar, List<SerieNumero> listDocsAsociados, DateTime fechaHoraDocumento, List<ArticuloLoteCantidadDTO> listaArticulosLotesAValidar);

        #endregion Validar

        #region TipoMovimientos

        /// <summary>
        /// Tipos_movimientos_GuardaNumero and Tipos_movimientos_GetNumeroLibre share the tipomov
        /// key and both use Int64 for the number.
        /// </summary>
        [OperationContract]
        Boolean Tipos_movimientos_GuardaNumero(string tipomov, Int64 Valor);

        [OperationContract]
        Int64 Tipos_movimientos_GetNumeroLibre(string tipomov);

        #endregion TipoMovimientos

        #region Patron
        [OperationContract]
        List<Patron> Patron_GetPatronesAFacturar(List<string> SeriesOrigen, List<string> clientes, DateTime fechaFacturacion);

        /// <summary>
        /// The paged pair takes the same sqlWhere and sqlAnd strings. Pass identical values to both
        /// so the page count matches the pages. nPag is a UInt16.
        /// </summary>
        [OperationContract]
        List<Patron> Patron_GetWPagIncludeLineas(UInt16 nPag, string sqlWhere, string sqlAnd);

        [OperationContract]
        int Patron_GetWNumPagesIncludeLineas(String sqlWhere, String sqlAnd);

        #endregion Patron

        #region Sepa_cabecera

        [OperationContract]
        bool Sepa_cabecera_ExistsSerieNumero(string serie, Int64 numero);

        #endregion Sepa_cabecera

        #region GETS GENERICOS

        /// <summary>
        /// GetNumRegistrosFiltrado and GetPagFiltrado take the same (TipoObjeto,
        /// FiltroBusquedaServicio) pair. The count comes back as an int, and the page inside
        /// ObjGlobal.
        /// </summary>
        [OperationContract]
        int GetNumRegistrosFiltrado(TipoObjeto tipoObjeto, FiltroBusquedaServicio filtro);

        [OperationContract]
        ObjGlobal GetPagFiltrado(TipoObjeto tipoObjeto, FiltroBusquedaServicio filtro);

        /// <summary>
        /// Validation is exposed as separate operations with the same arguments (ValidaObjetoGlobal
        /// and ValidaObjetoBorrarGlobal), so the same ObjGlobal can be sent to validate and then to
        /// update or delete.
        /// </summary>
        [OperationContract]
        ObjGlobal UpdateObjetoGlobal(TipoObjeto tipoObjeto, ObjGlobal obj);

        [OperationContract]
        ObjGlobal DeleteObjetoGlobal(TipoObjeto tipoObjeto, ObjGlobal obj);

        /// <summary>
        /// GetWNumPages and GetWPag share the (sqlWhere, sqlAnd) filter. GetW takes a
        /// search-any-field string in place of sqlWhere and returns without paging.
        /// </summary>
        [OperationContract]
        int GetWNumPages(TipoObjeto tipoObjeto, String sqlWhere, String sqlAnd);

        [OperationContract]
        ObjGlobal GetWPag(TipoObjeto tipoObjeto, UInt16 nPag, string sqlWhere, string sqlAnd);

        [OperationContract]
        ObjGlobal GetW(TipoObjeto tipoObjeto, string sqlBuscaCualquierCampo, string sqlAnd);

        #endregion GETS GENERICOS

        #region FICHA_STOCK
        /// <summary>
        /// IncluirEstoc0, fechaConMovimientosDesdeParaEstocs0 and listaGruposArticulos have
        /// defaults only for callers compiled against this interface. Over the wire all eight
        /// arguments are sent, and listaGruposArticulos may arrive as null.
        /// </summary>
        [OperationContract]
        List<VEstocLote> EstocAFecha(int? centro, string almacen, string articulo, string lote, DateTime AFecha, bool IncluirEstoc0 = false, DateTime? fechaConMovimientosDesdeParaEstocs0 = null, List<int> listaGruposArticulos = null);


        #endregion

        #region ACTUALIZACION MASIVA
        [OperationContract]
        ClsEstado<ActMasiva> ActualizacionMasiva(ActMasiva obj);

        /// <summary>
        /// The DataTable argument, like any DataTable in a WCF message, needs a TableName set by
        /// the caller before it can be serialized. The CDUnio variant below has the same
        /// requirement and the same other arguments.
        /// </summary>
        [OperationContract]
        ObjGlobal GeneraAjusteInventarioConEstocCDAgrocoop
            (
                int fkCentro
                , string tipoMov
                , DataTable tablaCDAgrocoop
                , DateTime fecha
            );

        [OperationContract]
        ObjGlobal GeneraAjusteInventarioConEstocCDUnio
            (
                int fkCentro
                , string tipoMov
                , DataTable tablaCDUnio
                , DateTime fecha
            );

        /// <summary>
        /// Both listing operations take a ListadosEnum and an ObjGlobal. One reads the ObjGlobal as
        /// conditions and the other as a list of keys, according to their names.
        /// </summary>
        [OperationContract]
        DataSet GetDatasetByCondiciones(ListadosEnum tipo, ObjGlobal obj);

        [OperationContract]
        DataSet GetDatasetByListaClaves(ListadosEnum tipo, ObjGlobal obj);



        #endregion ACTUALIZACION MASIVA


        /// <summary>
        /// Three entry points share the OperacionEspecial selector. One takes an ObjGlobal, one
        /// takes an Op, and one returns V_Movimientos rows directly instead of an ObjGlobal.
        /// </summary>
        [OperationContract]
        ObjGlobal OperacionesEspeciales(OperacionEspecial operacion, ObjGlobal obj);
        [OperationContract]
        ObjGlobal OPOperaciones(OperacionEspecial operacion, Op obj);
        [OperationContract]
        List<V_Movimientos> ListaVMovimientos_GetByOperacionEspecial(OperacionEspecial operacion, ObjGlobal obj);

        #region VALIDACIONES
        [OperationContract]
        ObjGlobal ValidaObjetoGlobal(TipoObjeto tipo, ObjGlobal obj);

        [OperationContract]
        ObjGlobal ValidaObjetoBorrarGlobal(TipoObjeto tipo, ObjGlobal obj);
        #endregion VALIDACIONES

        #region GETS_ESPECIFICOS
        [OperationContract]
        ObjGlobal GetByIdGlobal(TipoObjeto tipo, ObjGlobal obj);

        /// <summary>
        /// The only generic read that takes no ObjGlobal, since it needs nothing but the type.
        /// </summary>
        [OperationContract]
        ObjGlobal GetAllGlobal(TipoObjeto tipo);

        [OperationContract]
        bool ExisteByIdGlobal(TipoObjeto tipo, ObjGlobal obj);

        [OperationContract]
        ObjGlobal GetByIdIncludesGlobal(TipoObjeto tipo, ObjGlobal obj);

        [OperationContract]
        ObjGlobal GetByIdIncludesPersonalizadoGlobal(TipoObjeto tipo, ObjGlobal obj);

        #endregion GETS_ESPECIFICOS


        [OperationContract]
        ObjGlobal Escandallo_ValidaLineaParaAñadir(byte tipoEscandallo, String articuloPrincipal, String articulo);

        /// <summary>
        /// The arguments are ordered GrupoPersona then GrupoArticulo, the reverse of the word order
        /// in the name. Both are short.
        /// </summary>
        [OperationContract]
        Dtos_grupos_articulo_persona Dtos_grupos_articulo_persona_GetByCodigosGrupo(short GrupoPersona, short GrupoArticulo);

        /// <summary>
        /// Uses the same serie/numero key as the per-type document reads. TipoObjeto selects the
        /// type, and the result comes back inside ObjGlobal.
        /// </summary>
        [OperationContract]
        ObjGlobal Documentos_GetBySerieNumeroTablasJustas(TipoObjeto tipo, String serie, Int64 numero);

		/// <summary>
		/// WCF takes the operation name from the method name as written, so clients call it with a
		/// lowercase "get", unlike the other operations. CodigoDO is an Int16, the type returned by
		/// Denom_origen_sellos_GetCodigoDoByCodigoRvc.
		/// </summary>
		[OperationContract]
		List<Denom_origen_variedad_limites> getDOVariedadLimites(Int16 CodigoDO);

	}


}

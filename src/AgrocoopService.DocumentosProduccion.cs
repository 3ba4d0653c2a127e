/*
 * Exposes AgrocoopService operations for documents, incidencias, representante visits, Op,
 * escandallos, FT_articulos, almacenes, DATISA and database administration. Almost every operation
 * builds a new repository over the shared db context and dataManager.Variables, calls one method
 * and returns its result unchanged. The rest forward to dataManager or cdMelnolix, or read a
 * folder path from AppSettings before delegating. Nothing is cached between calls, so each request
 * rebuilds its repository, while all of them except Alb_compra_linea_GetBySerieNumeroLinea share
 * the same db context. The one method with its own logic is RefrescaEstocTemporal, which picks a
 * line type from a document code and turns exceptions into an ObjGlobal result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Data.Objects;
using System.Collections;
using System.Security.AccessControl;

namespace AgrocoopServiceNetTcp
{
    public partial class AgrocoopService : IAgrocoopService
    {
        /// <summary>
        /// Builds a fresh Alb_ventaRepository over the shared db context and dataManager.Variables
        /// and returns its Existe answer for the serie and numero pair as it is.
        /// </summary>
        public Boolean Alb_venta_Existe(string serie, long numero)
		{
			return new AgrocoopEntities.Alb_ventaRepository(this.db, this.dataManager.Variables).Existe(serie, numero);
		}
        /// <summary>
        /// Hands hojaCarga and the full listAlbaranes to the repository in one call, and returns
        /// the ClsEstado it builds, which carries a list of SerieNumero.
        /// </summary>
        public Globales.ClsEstado<List<AgrocoopDataDTOs.SerieNumero>> Alb_venta_UpdateHojaCargaAlbaranes(AgrocoopEntities.Hoja_carga_cabecera hojaCarga, List<AgrocoopEntities.Alb_venta> listAlbaranes)
		{
			return new AgrocoopEntities.Alb_ventaRepository(this.db, this.dataManager.Variables).Alb_venta_UpdateHojaCargaAlbaranes(hojaCarga, listAlbaranes);
			}
        /// <summary>
        /// Returns every Ped_venta_lineas of the order given by Serie and Numero, as
        /// Ped_venta_lineasRepository reads them.
        /// </summary>
        public List<AgrocoopEntities.Ped_venta_lineas> Ped_venta_lineas_GetBySerieNumero(string Serie, long Numero)
		{
			return new AgrocoopEntities.Ped_venta_lineasRepository(this.db, this.dataManager.Variables).Ped_venta_lineas_GetBySerieNumero(Serie, Numero);
		}
        public AgrocoopEntities.Ped_venta_lineas Ped_venta_linea_GetBySerieNumeroLinea(string serie, long numero, short linea)
		{
			return new AgrocoopEntities.Ped_venta_lineasRepository(this.db, this.dataManager.Variables).Ped_venta_linea_GetBySerieNumeroLinea(serie, numero, linea);
		}
        /// <summary>
        /// Lookup by a list of Guid ids goes through Ped_ventaRepository, not
        /// Ped_venta_lineasRepository, even though it returns lines.
        /// </summary>
        public List<AgrocoopEntities.Ped_venta_lineas> Ped_venta_lineas_GetByIds(List<Guid> listIds)
		{
			return new AgrocoopEntities.Ped_ventaRepository(this.db, this.dataManager.Variables).Ped_venta_lineas_GetByIds(listIds);
		}
        /// <summary>
        /// Loads the Ped_venta header with its lines included, so the caller needs no second round
        /// trip for the lines.
        /// </summary>
        public AgrocoopEntities.Ped_venta Ped_venta_GetByIdIncludeLineas(string Serie, long Numero)
		{
			return new AgrocoopEntities.Ped_ventaRepository(this.db, this.dataManager.Variables).Ped_venta_GetByIdIncludeLineas(Serie, Numero);
		}
        public Boolean Ped_venta_Existe(string serie, long numero)
		{
			return new AgrocoopEntities.Ped_ventaRepository(this.db, this.dataManager.Variables).Existe(serie, numero);
		}
        public List<AgrocoopEntities.Pres_venta_lineas> Pres_venta_lineas_GetByIds(List<Guid> listIds)
		{
			return new AgrocoopEntities.Pres_ventaRepository(this.db, this.dataManager.Variables).Pres_venta_lineas_GetByIds(listIds);
		}
        public AgrocoopEntities.Pres_venta Pres_venta_GetByIdIncludeLineas(string Serie, long Numero)
		{
			return new AgrocoopEntities.Pres_ventaRepository(this.db, this.dataManager.Variables).Pres_venta_GetByIdIncludeLineas(Serie, Numero);
		}
        /// <summary>
        /// Same pattern as the Ped_venta_lineas lookups, applied to Alb_compra_lineas by Serie and
        /// Numero.
        /// </summary>
        public List<AgrocoopEntities.Alb_compra_lineas> Alb_compra_lineas_GetBySerieNumero(string Serie, long Numero)
		{
			return new AgrocoopEntities.Alb_compra_lineasRepository(this.db, this.dataManager.Variables).Alb_compra_lineas_GetBySerieNumero(Serie, Numero);
		}
        /// <summary>
        /// Unlike its neighbours, this repository gets a new Entities context built from
        /// Variables.CadenaConexio instead of this.db. The line is read through that separate
        /// context, so changes tracked by db but not yet saved are not visible here, and the
        /// returned entity belongs to the new context.
        /// </summary>
        public AgrocoopEntities.Alb_compra_lineas Alb_compra_linea_GetBySerieNumeroLinea(string serie, long numero, short linea)
		{
			return new AgrocoopEntities.Alb_compra_lineasRepository(new AgrocoopEntities.Entities(Variables.CadenaConexio), this.dataManager.Variables).Alb_compra_linea_GetBySerieNumeroLinea(serie, numero, linea); 
		}
        public AgrocoopEntities.Alb_compra Alb_compra_GetByIdIncludeLineas(string Serie, long Numero)
		{
			return new AgrocoopEntities.Alb_compraRepository(this.db, this.dataManager.Variables).Alb_compra_GetByIdIncludeLineas(Serie, Numero);
		}
        /// <summary>
        /// Passes the series list, the desde and hasta dates and ListClientes unchanged; the
        /// grouping key of the returned dictionary is decided by Alb_compraRepository.
        /// </summary>
        public Dictionary<string, List<AgrocoopEntities.Alb_compra>> Alb_compra_GetAllBySerieFechaClientes(List<string> series, DateTime desde, DateTime hasta, List<string> ListClientes) 
		{
			return new AgrocoopEntities.Alb_compraRepository(this.db, this.dataManager.Variables).Alb_compra_GetAllBySerieFechaClientes(series, desde, hasta, ListClientes);
		}
		/// <summary>
		/// Line lookup by ids goes through Alb_compraRepository, as with the other header
		/// repositories.
		/// </summary>
		public List<AgrocoopEntities.Alb_compra_lineas> Alb_compra_lineas_GetByIds(List<Guid> listIds)
		{
			return new AgrocoopEntities.Alb_compraRepository(this.db, this.dataManager.Variables).Alb_compra_lineas_GetByIds(listIds);
		}
        public Boolean Alb_compra_Existe(string serie, long numero)
		{
			return new AgrocoopEntities.Alb_compraRepository(this.db, this.dataManager.Variables).Existe(serie, numero);
		}
        /// <summary>
        /// Returns the Ped_compra_lineas for Serie and Numero through Ped_compra_lineasRepository.
        /// </summary>
        public List<AgrocoopEntities.Ped_compra_lineas> Ped_compra_lineas_GetBySerieNumero(string Serie, long Numero)
		{
			return new AgrocoopEntities.Ped_compra_lineasRepository(this.db, this.dataManager.Variables).Ped_compra_lineas_GetBySerieNumero(Serie, Numero);
		}
        public AgrocoopEntities.Ped_compra_lineas Ped_compra_linea_GetBySerieNumeroLinea(string serie, long numero, short linea)
		{
			return new AgrocoopEntities.Ped_compra_lineasRepository(this.db, this.dataManager.Variables).Ped_compra_linea_GetBySerieNumeroLinea(serie, numero, linea);
		}
        /// <summary>
        /// Line lookup by ids goes through Ped_compraRepository.
        /// </summary>
        public List<AgrocoopEntities.Ped_compra_lineas> Ped_compra_lineas_GetByIds(List<Guid> listIds)
		{
			return new AgrocoopEntities.Ped_compraRepository(this.db, this.dataManager.Variables).Ped_compra_lineas_GetByIds(listIds);
		}
        public AgrocoopEntities.Ped_compra Ped_compra_GetByIdIncludeLineas(string Serie, long Numero)
		{
			return new AgrocoopEntities.Ped_compraRepository(this.db, this.dataManager.Variables).Ped_compra_GetByIdIncludeLineas(Serie, Numero);
		}
	    /// <summary>
	    /// Returns the Contratos_compra header with its lines included, found by Serie and Numero.
	    /// </summary>
	    public AgrocoopEntities.Contratos_compra Contratos_compra_GetByIdIncludeLineas(string Serie, long Numero)
        {
            return new AgrocoopEntities.Contratos_compraRepository(this.db, this.dataManager.Variables).Contratos_compra_GetByIdIncludeLineas(Serie, Numero);
        }

        /// <summary>
        /// Same as the Contratos_compra lookup, for Contratos_venta.
        /// </summary>
        public AgrocoopEntities.Contratos_venta Contratos_venta_GetByIdIncludeLineas(string Serie, long Numero)
        {
            return new AgrocoopEntities.Contratos_ventaRepository(db, dataManager.Variables).Contratos_venta_GetByIdIncludeLineas(Serie, Numero);
        }
        public Boolean Ped_compra_Existe(string serie, long numero)
		{
			return new AgrocoopEntities.Ped_compraRepository(this.db, this.dataManager.Variables).Existe(serie, numero);
		}
        /// <summary>
        /// Delegates to dataManager, not to a repository; it takes no input and returns nothing, so
        /// callers get no status back.
        /// </summary>
        public void Tipos_secciones_CreaSiNoExisten()
        {
            this.dataManager.Tipos_secciones_CreaSiNoExisten();
        }
        /// <summary>
        /// Sends the Incidencia Pr to IncidenciaRepository and returns the ClsEstado it builds,
        /// typed on V_IncidenciasDescripciones rather than on Incidencia.
        /// </summary>
        public Globales.ClsEstado<AgrocoopEntities.V_IncidenciasDescripciones> Incidencias_UpdateIncidencia(AgrocoopEntities.Incidencia Pr)
        {
            return new AgrocoopEntities.IncidenciaRepository(this.db, this.dataManager.Variables).Incidencias_UpdateIncidencia(Pr);
        }
        /// <summary>
        /// Takes the same four filters as V_IncidenciasDescripciones_GetFechasPag below, so a
        /// caller that pages through results passes identical DesdeFecha, HastaFecha, NumRegistros
        /// and Usuario values to both calls.
        /// </summary>
        public int V_IncidenciasDescripciones_GetFechasTopPages(DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros, int? Usuario)
        {
            return new AgrocoopEntities.V_IncidenciasDescripcionesRepository(this.db, this.dataManager.Variables).GetFechasTopPages(DesdeFecha, HastaFecha, NumRegistros, Usuario);


        }

        /// <summary>
        /// nPag selects the page. The nullable filters are passed through as they arrive, and the
        /// repository decides what a null means.
        /// </summary>
        public List<AgrocoopEntities.V_IncidenciasDescripciones> V_IncidenciasDescripciones_GetFechasPag(ushort nPag, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros, int? Usuario)
        {
            return new AgrocoopEntities.V_IncidenciasDescripcionesRepository(this.db, this.dataManager.Variables).GetFechasPag(nPag, DesdeFecha, HastaFecha, NumRegistros, Usuario);
        }
        /// <summary>
        /// Returns nothing directly: the repository fills both out lists, incidencias and personas,
        /// for the given usuario.
        /// </summary>
        public void Usuario_incidencia_GetByUsuario(string usuario, out List<AgrocoopEntities.Usuario_incidencia> incidencias, out List<string> personas)
        {
            new AgrocoopEntities.Usuario_incidenciaRepository(this.db, this.dataManager.Variables).Usuario_incidencia_GetByUsuario(usuario, out incidencias,out personas);
        }
        /// <summary>
        /// Reads control rows for the Proyectos list and one TipoIncidencia; the result uses the
        /// Globales.V_IncidenciaControl type rather than an entity.
        /// </summary>
        public List<Globales.V_IncidenciaControl> V_IncidenciasDescripciones_GetIncidenciasControl(List<string> Proyectos, string TipoIncidencia)
        {
            return new AgrocoopEntities.V_IncidenciasDescripcionesRepository(this.db, this.dataManager.Variables).V_IncidenciasDescripciones_GetIncidenciasControl(Proyectos, TipoIncidencia);
        }
        /// <summary>
        /// Accepts any IEnumerable of control rows, the same type the previous method returns, so
        /// edited rows can be sent straight back.
        /// </summary>
        public Globales.ClsEstado<AgrocoopEntities.Incidencia> Incidencias_UpdateIncidenciasControl(IEnumerable<Globales.V_IncidenciaControl> list)
        {
            return new AgrocoopEntities.IncidenciaRepository(db, dataManager.Variables).Incidencias_UpdateIncidenciasControl(list);
        }
        /// <summary>
        /// Writes the tipoIncidencias and listPersonas for one usuario in one call, mirroring the
        /// two out lists of Usuario_incidencia_GetByUsuario.
        /// </summary>
        public Globales.ClsEstado<AgrocoopEntities.Usuario_incidencia> Usuario_incidencia_Update(string usuario, List<AgrocoopEntities.Usuario_incidencia> tipoIncidencias, List<string> listPersonas)
        {
            return new AgrocoopEntities.Usuario_incidenciaRepository(this.db, this.dataManager.Variables).Usuario_incidencia_Update(usuario, tipoIncidencias, listPersonas);
        }
        /// <summary>
        /// Takes no parameters; IncidenciaRepository assembles the whole InformeSegurosTotal.
        /// </summary>
        public Globales.InformeSegurosTotal Incidencias_GetInformeSeguros()
        {
            return new AgrocoopEntities.IncidenciaRepository(db, dataManager.Variables).Incidencias_GetInformeSeguros();
        }
        /// <summary>
        /// Bulk form of the incidencia update: the whole list goes to the repository in a single
        /// call.
        /// </summary>
        public Globales.ClsEstado<AgrocoopEntities.Incidencia> Incidencias_UpdateIncidencias(List<AgrocoopEntities.Incidencia> incidencias)
        {
            return new AgrocoopEntities.IncidenciaRepository(db, dataManager.Variables).Incidencias_UpdateIncidencias(incidencias);
        }

        /// <summary>
        /// Returns the Boolean from ParametroRepository.UpdateFechaIfHasToPrintAutomatico, which
        /// also does any update, since this method only forwards.
        /// </summary>
        public Boolean Parametro_UpdateFechaIfHasToPrintAutomatico()
        {
            return new AgrocoopEntities.ParametroRepository(this.db,this.dataManager.Variables).UpdateFechaIfHasToPrintAutomatico();
        }

        /// <summary>
        /// Returns the Tipo_informe_parametros list chosen by
        /// Tipo_informe_parametrosRepository.GetInformesActualizar.
        /// </summary>
        public List<AgrocoopEntities.Tipo_informe_parametros> Tipo_informe_parametros_GetInformesActualizar()
        {
            return new AgrocoopEntities.Tipo_informe_parametrosRepository(this.db,this.dataManager.Variables).GetInformesActualizar();
        }
        /// <summary>
        /// Scopes the write to one representante, year and month, and passes listVisitas as an
        /// IList.
        /// </summary>
        public Globales.ClsEstado<AgrocoopEntities.Representante_visita> Representante_visita_UpdateAll(string representante, int year, int month, IList<AgrocoopEntities.Representante_visita> listVisitas)
        {
            return new AgrocoopEntities.Representante_visitaRepository(db, dataManager.Variables).Representante_visita_UpdateAll(representante, year, month, listVisitas);
        }
        /// <summary>
        /// Read counterpart of Representante_visita_UpdateAll, using the same representante, year
        /// and month scope.
        /// </summary>
        public List<AgrocoopEntities.Representante_visita> Representante_visita_GetVisitasByIdRepresentante(string idRepresentante, int year, int month)
        {
            return new AgrocoopEntities.Representante_visitaRepository(db, dataManager.Variables).Representante_visita_GetVisitasByIdRepresentante(idRepresentante, year, month);
        }
        /// <summary>
        /// Returns the repository's Boolean for whether the representante's visits cover every code
        /// in listCodigosPersona.
        /// </summary>
        public Boolean Representante_visita_CheckAgentVisitsAllClients(string representante, IEnumerable<string> listCodigosPersona)
        {
            return new AgrocoopEntities.Representante_visitaRepository(db, dataManager.Variables).Representante_visita_CheckAgentVisitsAllClients(representante, listCodigosPersona);
        }

        /// <summary>
        /// Builds report rows for several representantes over the fechaDesde to fechaHasta range.
        /// </summary>
        public List<Globales.RepresentanteVisitasClienteService> Representante_visita_GetVisitasReportRepresentantesByFechas(List<string> listRepresentantes, DateTime fechaDesde, DateTime fechaHasta)
        {
            return new AgrocoopEntities.Representante_visitaRepository(db, dataManager.Variables).Representante_visita_GetVisitasReportRepresentantesByFechas(listRepresentantes, fechaDesde, fechaHasta);
        }

        /// <summary>
        /// Returns every Plantilla_repartos with its includes, through
        /// Plantilla_repartosRepository.
        /// </summary>
        public List<AgrocoopEntities.Plantilla_repartos> Plantillas_reparto_GetAllIncludes()
		{
			return new AgrocoopEntities.Plantilla_repartosRepository(this.db, this.dataManager.Variables).Plantillas_reparto_GetAllIncludes();
		}
        /// <summary>
        /// Both template numbers are nullable and go to the repository unchanged.
        /// </summary>
        public List<AgrocoopEntities.Plantilla_repartos> Plantillas_reparto_GetBy2PlantillasIncludes(short? plantilla1, short? plantilla2)
		{
			return new AgrocoopEntities.Plantilla_repartosRepository(this.db, this.dataManager.Variables).Plantillas_reparto_GetBy2PlantillasIncludes(plantilla1, plantilla2);
		}
        /// <summary>
        /// Forwards tipo and the AñadeNulo flag to dataManager.GetColComboUniversal.
        /// </summary>
        public List<AgrocoopDataDTOs.ColCombo> GetColComboUniversal(Globales.TipoObjeto tipo, bool AñadeNulo)
		{
			return dataManager.GetColComboUniversal(tipo, AñadeNulo);
		}
        /// <summary>
        /// The result is typed object, so its concrete type comes from dataManager.GetNumeroLibre
        /// for the given tipo.
        /// </summary>
        public object GetNumeroLibre(Globales.TipoObjeto tipo)
		{
			return dataManager.GetNumeroLibre(tipo);
		}
        /// <summary>
        /// Forwards the document identity and fecha to dataManager and returns its ClsEstado, which
        /// carries a DateTime.
        /// </summary>
        public Globales.ClsEstado<DateTime> Fecha_impresion_update(Globales.TipoObjeto tipo, string Serie, long Numero, DateTime fecha)
		{
			return dataManager.Fecha_impresion_update(tipo, Serie, Numero, fecha);
		}
        public Boolean Fecha_impresion_existe(Globales.TipoObjeto tipo, string Serie, long Numero)
		{
			return dataManager.Fecha_impresion_existe(tipo, Serie, Numero);
		}
        /// <summary>
        /// sqlWhere and sqlAnd are passed to GetWPagIncludes as raw strings, together with the page
        /// number nPag.
        /// </summary>
        public List<AgrocoopEntities.Ped_venta_previo> Ped_venta_previo_GetWPagIncludes(ushort nPag, string sqlWhere, string sqlAnd)
		{
			return new AgrocoopEntities.Ped_venta_previoRepository(this.db, this.dataManager.Variables).GetWPagIncludes(nPag, sqlWhere, sqlAnd);
		}
        public List<AgrocoopEntities.Alb_compra_previo> Alb_compra_previo_GetWPagIncludes(ushort nPag, string sqlWhere, string sqlAnd)
		{
			return new AgrocoopEntities.Alb_compra_previoRepository(this.db, this.dataManager.Variables).GetWPagIncludes(nPag, sqlWhere, sqlAnd);
		}
        /// <summary>
        /// traerCabecerasConPesos is passed straight through along with fechaInicio.
        /// </summary>
        public List<AgrocoopEntities.OP_control_pesos_cabecera> OP_control_pesos_cabecera_GetByFechaInicio(DateTime fechaInicio, Boolean traerCabecerasConPesos)
		{
			return new AgrocoopEntities.OP_control_pesos_cabeceraRepository(this.db, this.dataManager.Variables).OP_control_pesos_cabecera_GetByFechaInicio(fechaInicio, traerCabecerasConPesos);
		}
        /// <summary>
        /// Three Op lookups follow: by Guid with includes, by serie and numero with includes, and
        /// by serie and numero through OP_GetBySerieNumero without the Includes suffix.
        /// </summary>
        public AgrocoopEntities.Op Op_GetByIdIncludes(Guid Id)
        {
            return new AgrocoopEntities.OpRepository(db, dataManager.Variables).GetByIdIncludes(Id);
        }

        public AgrocoopEntities.Op Op_GetBySerieNumeroIncludes(string serie, long numero)
        {
            return new AgrocoopEntities.OpRepository(db, dataManager.Variables).GetBySerieNumeroIncludes(serie,numero);
        }
        public AgrocoopEntities.Op Op_GetBySerieNumero(string serie, long numero)
        {
            return new AgrocoopEntities.OpRepository(db, dataManager.Variables).OP_GetBySerieNumero(serie, numero);
        }
        /// <summary>
        /// Returns Op_GetProduccionesMesArticulo rows for the given year.
        /// </summary>
        public List<Globales.ProduccionesMesArticulo> Op_GetProduccionesMesArticulo(int year)
        {
            return new AgrocoopEntities.OpRepository(db, dataManager.Variables).Op_GetProduccionesMesArticulo(year);
        }
        public List<Globales.ProduccionesPrevistasArticulo> OP_GetproduccionesPrevistasMes(DateTime fecha)
        {
            return new AgrocoopEntities.OpRepository(db, dataManager.Variables).OP_GetproduccionesPrevistasMes(fecha);
        }
        /// <summary>
        /// Existence check on codigoSerie and numero, using the same OpRepository pattern.
        /// </summary>
        public Boolean Op_ExisteSerieNumero(string codigoSerie, long numero)
        {
            return new AgrocoopEntities.OpRepository(db, dataManager.Variables).ExisteSerieNumero(codigoSerie,numero);
        }
        /// <summary>
        /// Finds the escandallo header by article code and fichaTecnica, with includes.
        /// </summary>
        public AgrocoopEntities.Escandallo_cabecera Escandallo_cabeceraGetByArticuloYFichaTecnicaIncludes(string codigoArticulo, string fichaTecnica)
        {
            return new AgrocoopEntities.Escandallo_cabeceraRepository(db, dataManager.Variables).Escandallo_cabecera_getByArticuloYFichaTecnicaIncludes(codigoArticulo,fichaTecnica);
        }
        /// <summary>
        /// The fecha is nullable and goes to the repository as it is.
        /// </summary>
        public AgrocoopEntities.Escandallo_cabecera Escandallo_cabeceraGetByArticuloIncludes(string codigoArticulo, DateTime? fecha)
        {
            return new AgrocoopEntities.Escandallo_cabeceraRepository(db, dataManager.Variables).Escandallo_cabecera_getByArticuloIncludes(codigoArticulo,fecha);
        }
        /// <summary>
        /// Returns the single EscandalloLineaViewModel built by Escandallo_cabecera_getTreeView.
        /// </summary>
        public Globales.EscandalloLineaViewModel Escandallo_GetEscandalloRecursivoByArticulo(string codigoArticulo)
        {
            return new AgrocoopEntities.Escandallo_cabeceraRepository(db, dataManager.Variables).Escandallo_cabecera_getTreeView(codigoArticulo);
        }
        public Boolean Escandallo_ExistsEscandalloArticulo(string codigoArticulo)
        {
            return new AgrocoopEntities.Escandallo_cabeceraRepository(db, dataManager.Variables).Escandallo_ExistsEscandalloArticulo(codigoArticulo);

        }
        /// <summary>
        /// The new FT id is produced by FT_articulosRepository from codigoArticulo; this method
        /// only returns it.
        /// </summary>
        public string FT_Articulos_GetNewId(string codigoArticulo)
        {
            return new AgrocoopEntities.FT_articulosRepository(db, dataManager.Variables).FT_Articulos_GetNewId(codigoArticulo);
        }
        public AgrocoopEntities.FT_articulos FT_Articulos_GetByIdIncludesBasic(string codigo_FT)
        {
            return new AgrocoopEntities.FT_articulosRepository(db, dataManager.Variables).FT_Articulos_GetByIdIncludesBasic(codigo_FT);
        }
        /// <summary>
        /// Forwards the warehouse codes to Almacenes_GetCantidadesByCodigos, whose name is spelled
        /// differently from this operation's.
        /// </summary>
        public List<Globales.AlmacenCantidades> Almacenes_GetCandidadesByCodigos(List<string> codigosAlmacen)
        {
            return new AgrocoopEntities.AlmaceneRepository(db, dataManager.Variables).Almacenes_GetCantidadesByCodigos(codigosAlmacen);
        }
        /// <summary>
        /// Forwards dto to dataManager.DATISA_GetDocumentosAIntegrar, whose name differs from this
        /// operation's.
        /// </summary>
        public List<Globales.DATISADocumentoIntegrar> DATISA_GetDocumentosIntegrar(Globales.IntegracionDatisaDTO dto)
        {
            return dataManager.DATISA_GetDocumentosAIntegrar(dto);
        }
        /// <summary>
        /// Uses the same IntegracionDatisaDTO as the query above and returns the ObjGlobal from
        /// dataManager.
        /// </summary>
        public Globales.ObjGlobal DATISA_GenerarIntegracionContable(Globales.IntegracionDatisaDTO dto)
        {
            return dataManager.DATISA_GenerarIntegracionContable(dto);
        }
        /// <summary>
        /// Builds CDMelnolixEntities.BBDDMelnolix from this.Variables rather than
        /// dataManager.Variables, and needs no db context.
        /// </summary>
        public Globales.ClsEstado<bool> ActualizarBDMelnolix()
        {
            return new CDMelnolixEntities.BBDDMelnolix(this.Variables).ActualizarBDMelnolix();
        }
        
        public Globales.ClsEstado<DBNull> ActualizarEmpresas()
        {
            return null;
        }

        /// <summary>
        /// Builds AgrocoopEntities.BBDD from Variables and returns its ClsEstado of Boolean.
        /// </summary>
        public Globales.ClsEstado<Boolean> ActualizarEmpresa()
        {
            return new AgrocoopEntities.BBDD(Variables).ActualizarEmpresa();
        }
        /// <summary>
        /// Reads the database update date through dataManager; the result is nullable.
        /// </summary>
        public DateTime? Parametros_GetFechaActualizaBD()
        {
            return dataManager.Parametros_GetFechaActualizacionBD();
        }
        public void Parametros_UpdateFechaActualizaBD(DateTime fecha)
        {
            dataManager.Parametros_UpdateFechaActualizacionBD(fecha);
        }
        /// <summary>
        /// Returns the Parametro that dataManager.Parametros_RefrescaParametros provides.
        /// </summary>
        public AgrocoopEntities.Parametro Parametros_RefrescaParametros()
        {
           return dataManager.Parametros_RefrescaParametros();
        }
        /// <summary>
        /// Hands the whole sqls array to dataManager in one call and returns its ClsEstado.
        /// </summary>
        public Globales.ClsEstado<DBNull> EjecutarVariosSql(string[] sqls)
        {
           return dataManager.EjecutarVariosSql(sqls);
        }

        /// <summary>
        /// Uses BDPathDesdeIIS when that key exists in AppSettings and otherwise falls back to
        /// BDPath. The indexer returns null for a missing key, so ToString throws unless the chosen
        /// key is present.
        /// </summary>
        public Globales.ClsEstado<DBNull> CrearBaseDatos(string nombre)
        {
            string ruta = "";
            if (!ConfigurationManager.AppSettings.AllKeys.Any(x => x == "BDPathDesdeIIS"))
                ruta = System.Configuration.ConfigurationManager.AppSettings["BDPath"].ToString();
            else
                ruta = System.Configuration.ConfigurationManager.AppSettings["BDPathDesdeIIS"].ToString();

            // The new database is created by cdMelnolix under the chosen folder.
            return cdMelnolix.CrearEmpresa(nombre, ruta);
        }

        /// <summary>
        /// Backups go to BackupsPath when that key exists and otherwise to BDPath, so with no
        /// BackupsPath key the backup lands in the data folder.
        /// </summary>
        public Globales.ClsEstado<DBNull> BackupBaseDatos(string nombrebasedatos)
        {
            string ruta = "";
            if (!ConfigurationManager.AppSettings.AllKeys.Any(x => x == "BackupsPath"))
                ruta = System.Configuration.ConfigurationManager.AppSettings["BDPath"].ToString();
            else
                ruta = System.Configuration.ConfigurationManager.AppSettings["BackupsPath"].ToString();

            return cdMelnolix.BackupBaseDatos(nombrebasedatos, ruta);
        }

        /// <summary>
        /// The restore target folder always comes from BDPath; only the .bak path is supplied by
        /// the caller.
        /// </summary>
        public Globales.ClsEstado<DBNull> RestaurarBaseDatos(string nombrebasedatos, string rutaCompletabak)
        {
            string rutaBD = System.Configuration.ConfigurationManager.AppSettings["BDPath"].ToString();
            return cdMelnolix.RecuperaBaseDatos(nombrebasedatos, rutaCompletabak, rutaBD);
        }

        /// <summary>
        /// Forwards the name to cdMelnolix.BorrarBaseDatos with no config lookup.
        /// </summary>
        public Globales.ClsEstado<DBNull> BorrarBaseDatos(string nombrebasedatos)
        {
            return cdMelnolix.BorrarBaseDatos(nombrebasedatos);
        }
        /// <summary>
        /// Only a null or empty ruta triggers the config fallback, which uses BackupsPathDesdeIIS
        /// when that key exists and otherwise BDPath; a non-empty ruta is used as given.
        /// </summary>
        public List<Globales.InformacionFichero> GetEstructuraArchivos(string ruta) 
        {
            if (string.IsNullOrEmpty(ruta))
            {
                if (!ConfigurationManager.AppSettings.AllKeys.Any(x => x == "BackupsPathDesdeIIS"))
                    ruta = System.Configuration.ConfigurationManager.AppSettings["BDPath"].ToString();
                else
                    ruta = System.Configuration.ConfigurationManager.AppSettings["BackupsPathDesdeIIS"].ToString();
            }
            return Globales.Funciones.GetEstructuraArchivos(ruta);
        }
        /// <summary>
        /// Forwards the search arguments to dataManager.BuscaLotes and returns its ClsEstado of
        /// LineaLoteGenerica.
        /// </summary>
        public Globales.ClsEstado<List<Globales.LineaLoteGenerica>> BuscaLotes(AgrocoopDataDTOs.TipoSerie tipoSerie, string usuario, Globales.BuscarLotesEnum tipo, Globales.LineaLoteGenerica linea)
        {
            return this.dataManager.BuscaLotes(tipoSerie, usuario, tipo, linea);
        }
        /// <summary>
        /// Passes true and null as the two trailing arguments of dataManager.BuscaLotesFuncion, so
        /// callers of this operation cannot choose them.
        /// </summary>
        public Globales.ObjGlobal BuscaLotesFuncion(AgrocoopDataDTOs.SerieNumero docAValidar, List<AgrocoopDataDTOs.SerieNumero> docsAsociados, DateTime fechaHasta, string usuario, Globales.BuscarLotesEnum tipo, Globales.LineaLoteGenerica linea)
        {
            return this.dataManager.BuscaLotesFuncion(docAValidar, docsAsociados, fechaHasta, usuario, tipo, linea, true, null);
        }
        /// <summary>
        /// Forwards tipoSerie, usuario and the Alb_venta_lineas line to
        /// dataManager.BuscaLotesAlbVenta.
        /// </summary>
        public Globales.ClsEstado<List<AgrocoopEntities.Alb_venta_lineas_lotes>> BuscaLotesAlbVenta(AgrocoopDataDTOs.TipoSerie tipoSerie, string usuario, AgrocoopEntities.Alb_venta_lineas linea)
        {
            return this.dataManager.BuscaLotesAlbVenta(tipoSerie, usuario, linea);
        }

        /// <summary>
        /// This overload takes Movimientos_temporales already typed and gives them to
        /// Movimientos_temporalesRepository, built with this.Variables.
        /// </summary>
        public Globales.ObjGlobal RefrescaEstocTemporal(String serieTipoDoc, string Id_usuario, List<AgrocoopEntities.Movimientos_temporales> listMovimientos)
        {
            return new AgrocoopEntities.Movimientos_temporalesRepository(db,Variables).RefrescaEstocTemporal(serieTipoDoc, Id_usuario, listMovimientos);
        }

        /// <summary>
        /// This overload instead takes Lineas serialized inside an ObjGlobal and uses serieTipoDoc
        /// to choose the type they are deserialized into. respuesta starts with Estado true; for
        /// "AV" and "FV" it is replaced by the helper's result, and any unlisted code yields Estado
        /// false.
        /// </summary>
        public Globales.ObjGlobal RefrescaEstocTemporal(String serieTipoDoc, string Id_usuario, DateTime Fecha_hora, Globales.ObjGlobal Lineas)
        {
            Globales.ObjGlobal respuesta = new Globales.ObjGlobal { Estado = true };
            try
            {
                switch (serieTipoDoc)
                {
                    case "AC":
                        Lineas.DeSerializa<List<AgrocoopEntities.Alb_compra_lineas>>();
                    break;
                    
                    case "FC":
                        Lineas.DeSerializa<List<AgrocoopEntities.Fac_compra_lineas>>();
                    break;

                    case "AL":
                        Lineas.DeSerializa<List<AgrocoopEntities.Alb_liq_lin>>();
                    break;
                    
                    case "AV":
                        // "AV" lines become Alb_venta_lineas and go, with Fecha_hora, to
                        // RefrescaEstocTemporalAlbaranVenta.
                        var alb_venta_lineas = Lineas.DeSerializa<List<AgrocoopEntities.Alb_venta_lineas>>();
                        respuesta = RefrescaEstocTemporalAlbaranVenta(serieTipoDoc, Id_usuario, Fecha_hora, alb_venta_lineas);
                        break;

                    case "FV":
                        // "FV" lines become Facturas_venta_lineas and go to
                        // RefrescaEstocTemporalFacturaVenta in the same way.
                        var fact_venta_lineas = Lineas.DeSerializa<List<AgrocoopEntities.Facturas_venta_lineas>>();
                        respuesta = this.RefrescaEstocTemporalFacturaVenta(serieTipoDoc, Id_usuario, Fecha_hora, fact_venta_lineas);
                        break;

                    // Any code not listed, for example "PV", falls here, and the result carries
                    // Estado false with no Mensaje.
                    default:
                        respuesta.Estado = false;
                        break;
                }

                return respuesta;
            }
            catch (Exception ex)
            {
                // Failures from deserializing or from the helpers are returned as data rather than
                // thrown, so a client always gets an ObjGlobal back.
                respuesta.Estado = false;
                respuesta.Mensaje = ex.Message;
                // A non-null inner message is appended after a carriage return: an outer "A" with
                // an inner "B" gives the Mensaje "A\rB", while with no inner exception the Mensaje
                // stays "A".
                respuesta.Mensaje += ex.InnerException != null && ex.InnerException.Message != null ? "\r" + ex.InnerException.Message : string.Empty;
                respuesta.AddException(ex);
                return respuesta;
            }
        }

    }
}

/*
 * Answers document-line queries and generic object requests for the service. OperacionesEspeciales
 * picks a helper by operation, and each helper reads a document type code from the deserialized
 * filter. It then builds the matching repository over the shared db context and
 * dataManager.Variables and wraps the result in a new ObjGlobal. The remaining public methods
 * forward straight to dataManager or to a single repository, except getDOVariedadLimites, which
 * queries through its own Entities context.
 */
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using Globales.ClasesGlobales.Documentos;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace AgrocoopServiceNetTcp
{
    public partial class AgrocoopService : IAgrocoopService
    {
        /// <summary>
        /// Dispatches one document lines query to its helper; throws ArgumentOutOfRangeException for
        /// any operation not listed here.
        /// </summary>
        public ObjGlobal OperacionesEspeciales(OperacionEspecial operacion, ObjGlobal obj)
        {
            // Only LineasDocumentosByFiltro is deserialized here, as LineasPreciosConsultaDTO. The
            // other three operations pass the raw ObjGlobal, and their helpers read it as
            // TrazabilidadConsultaDTO, so the payload type a caller sends must match the operation
            // it names.
            switch (operacion)
            {
                case OperacionEspecial.LineasDocumentosByFiltro:
                    return GetLineasDocumentosByFiltro(obj.DeSerializa<LineasPreciosConsultaDTO>());
                case OperacionEspecial.LineasDocumento:
                    return GetLineasDocumento(obj);
                case OperacionEspecial.LineasDocumentoPersonaByFiltro:
                    return GetLineasDocumentoPersonaByFiltro(obj);
                case OperacionEspecial.LineasDocumentosAsociados:
                    return GetLineasDocumentosAsociados(obj);
                default:
                    throw new ArgumentOutOfRangeException("operacion");
            }
        }

        /// <summary>
        /// Only AV and FV are handled. Any other code, including a lowercase 'av' since string
        /// switches compare exactly, returns an ObjGlobal built with no payload. The other helpers
        /// instead return a serialized empty List&lt;LineaDocumentoDTO&gt;, so callers must handle
        /// both shapes.
        /// </summary>
        private ObjGlobal GetLineasDocumentosByFiltro(LineasPreciosConsultaDTO filter)
        {
            switch (filter.SerieTipoDoc)
            {
                //Albaranes venta
                case "AV":
                    // A new repository is built on each call, and it receives the whole filter
                    // rather than only a series and number.
                    return new ObjGlobal(new Alb_ventaRepository(db, dataManager.Variables).GetLineasFromFiltro(filter));
                //Facturas venta    
                case "FV":
                    return new ObjGlobal(new Facturas_ventaRepository(db, dataManager.Variables).GetLineasFromFiltro(filter));

                default:
                    return new ObjGlobal();
            }
        }
        /// <summary>
        /// Looks up the lines of one document, keyed by Serie and Numero, among eight type codes
        /// (FV, AV, PV, PR, FC, AC, PC, AL). For example, SerieTipoDoc "AC" with Serie "A" and
        /// Numero 15 calls Alb_compraRepository.GetLineasFromSerieNumero("A", 15). Codes not
        /// listed, including LIQ, OP and CRM, fall to the empty list.
        /// </summary>
        private ObjGlobal GetLineasDocumento(ObjGlobal obj)
        {
            var filter = obj.DeSerializa<Globales.ClasesGlobales.Documentos.TrazabilidadConsultaDTO>();
            switch (filter.SerieTipoDoc)
            {
                case "FV":
                    return new ObjGlobal(new Facturas_ventaRepository(db, dataManager.Variables).GetLineasFromSerieNumero(filter.Serie, filter.Numero));
                case "AV":
                    return new ObjGlobal(new Alb_ventaRepository(db, dataManager.Variables).GetLineasFromSerieNumero(filter.Serie, filter.Numero));
                case "PV":
                    return new ObjGlobal(new Ped_ventaRepository(db, dataManager.Variables).GetLineasFromSerieNumero(filter.Serie, filter.Numero));
                case "PR":
                    return new ObjGlobal(new Pres_ventaRepository(db, dataManager.Variables).GetLineasFromSerieNumero(filter.Serie, filter.Numero));
                case "FC":
                    return new ObjGlobal(new Fac_compraRepository(db, dataManager.Variables).GetLineasFromSerieNumero(filter.Serie, filter.Numero));
                case "AC":
                    return new ObjGlobal(new Alb_compraRepository(db, dataManager.Variables).GetLineasFromSerieNumero(filter.Serie, filter.Numero));
                case "PC":
                    return new ObjGlobal(new Ped_compraRepository(db, dataManager.Variables).GetLineasFromSerieNumero(filter.Serie, filter.Numero));
                case "AL":
                    return new ObjGlobal(new Alb_liqRepository(db, dataManager.Variables).GetLineasFromSerieNumero(filter.Serie, filter.Numero));
                default:
                    return new ObjGlobal(new List<LineaDocumentoDTO>());
            }
        }
        /// <summary>
        /// Lists lines for one Persona across eleven type codes. The eight document codes also pass
        /// filter.Estado, while LIQ, OP and CRM pass only Persona, so Estado has no effect for
        /// those three. An unknown code yields an empty List&lt;LineaDocumentoDTO&gt;.
        /// </summary>
        private ObjGlobal GetLineasDocumentoPersonaByFiltro(ObjGlobal obj)
        {
            var filter = obj.DeSerializa<Globales.ClasesGlobales.Documentos.TrazabilidadConsultaDTO>();
            switch (filter.SerieTipoDoc)
            {
                //Facturas venta    
                case "FV":
                    return new ObjGlobal(new Facturas_ventaRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona, filter.Estado));
                //Albaranes venta
                case "AV":
                    return new ObjGlobal(new Alb_ventaRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona, filter.Estado));
                case "PV":
                    return new ObjGlobal(new Ped_ventaRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona, filter.Estado));
                case "PR":
                    return new ObjGlobal(new Pres_ventaRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona, filter.Estado));
                case "FC":
                    return new ObjGlobal(new Fac_compraRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona, filter.Estado));
                case "AC":
                    return new ObjGlobal(new Alb_compraRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona, filter.Estado));
                case "PC":
                    return new ObjGlobal(new Ped_compraRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona, filter.Estado));
                case "LIQ":
                    return new ObjGlobal(new LiquidacioneRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona));
                case "AL":
                    return new ObjGlobal(new Alb_liqRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona, filter.Estado));
                case "OP":
                    return new ObjGlobal(new OpRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona));
                case "CRM":
                    return new ObjGlobal(new IncidenciaRepository(db, dataManager.Variables).GetLineasPersona(filter.Persona));
                default:
                    return new ObjGlobal(new List<LineaDocumentoDTO>());
            }
        }
        /// <summary>
        /// Uses the same eight codes and the same Serie/Numero key as GetLineasDocumento, but asks
        /// each repository for the lines associated with that document. Unmatched codes return an
        /// empty list.
        /// </summary>
        private ObjGlobal GetLineasDocumentosAsociados(ObjGlobal obj)
        {
            var filter = obj.DeSerializa<Globales.ClasesGlobales.Documentos.TrazabilidadConsultaDTO>();
            switch (filter.SerieTipoDoc)
            {
                case "FV":
                    return new ObjGlobal(new Facturas_ventaRepository(db, dataManager.Variables).GetLineasAsociadasFromSerieNumero(filter.Serie, filter.Numero));
                case "AV":
                    return new ObjGlobal(new Alb_ventaRepository(db, dataManager.Variables).GetLineasAsociadasFromSerieNumero(filter.Serie, filter.Numero));
                case "PV":
                    return new ObjGlobal(new Ped_ventaRepository(db, dataManager.Variables).GetLineasAsociadasFromSerieNumero(filter.Serie, filter.Numero));
                case "PR":
                    return new ObjGlobal(new Pres_ventaRepository(db, dataManager.Variables).GetLineasAsociadasFromSerieNumero(filter.Serie, filter.Numero));
                case "FC":
                    return new ObjGlobal(new Fac_compraRepository(db, dataManager.Variables).GetLineasAsociadasFromSerieNumero(filter.Serie, filter.Numero));
                case "AC":
                    return new ObjGlobal(new Alb_compraRepository(db, dataManager.Variables).GetLineasAsociadasFromSerieNumero(filter.Serie, filter.Numero));
                case "PC":
                    return new ObjGlobal(new Ped_compraRepository(db, dataManager.Variables).GetLineasAsociadasFromSerieNumero(filter.Serie, filter.Numero));
                case "AL":
                    return new ObjGlobal(new Alb_liqRepository(db, dataManager.Variables).GetLineasAsociadasFromSerieNumero(filter.Serie, filter.Numero));
                default:
                    return new ObjGlobal(new List<LineaDocumentoDTO>());
            }
        }


        /// <summary>
        /// Forwards tipo and obj unchanged to dataManager, as do the six methods after it. Any
        /// behavior on an unknown tipo or a malformed obj therefore comes from dataManager.
        /// </summary>
        public ObjGlobal ValidaObjetoGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return dataManager.ValidaObjetoGlobal(tipo, obj);
        }
        public ObjGlobal ValidaObjetoBorrarGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return dataManager.ValidaObjetoBorrarGlobal(tipo, obj);
        }
        public ObjGlobal GetByIdGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return dataManager.GetByIdGlobal(tipo, obj);
        }
        public ObjGlobal GetAllGlobal(TipoObjeto tipo)
        {
            return dataManager.GetAllGlobal(tipo);
        }
        /// <summary>
        /// Returns dataManager's bool directly instead of wrapping it in an ObjGlobal like its
        /// neighbors.
        /// </summary>
        public bool ExisteByIdGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return dataManager.ExisteByIdGlobal(tipo, obj);
        }
        public ObjGlobal GetByIdIncludesGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return dataManager.GetByIdIncludesGlobal(tipo, obj);
        }
        public ObjGlobal GetByIdIncludesPersonalizadoGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return dataManager.GetByIdIncludesPersonalizadoGlobal(tipo, obj);
        }

        /// <summary>
        /// Passes serie and numero untouched to dataManager for the given document kind.
        /// </summary>
        public ObjGlobal Documentos_GetBySerieNumeroTablasJustas(TipoObjeto tipo, string serie, long numero)
        {
            return dataManager.Documentos_GetBySerieNumeroTablasJustas(tipo, serie, numero);
        }

        /// <summary>
        /// Builds a repository over the shared context and looks up the record for the pair of
        /// person group and article group codes, passed in that order.
        /// </summary>
        public Dtos_grupos_articulo_persona Dtos_grupos_articulo_persona_GetByCodigosGrupo(short GrupoPersona, short GrupoArticulo)
        {
            return new Dtos_grupos_articulo_personaRepository(db, dataManager.Variables).GetByCodigosGrupos(GrupoPersona, GrupoArticulo);
        }
        /// <summary>
        /// Looks up a Retencione through a new repository over the shared context by the given
        /// auxCodigo string.
        /// </summary>
        public Retencione Retenciones_GetByAuxCodigo(string auxCodigo)
        {
            return new RetencioneRepository(db, dataManager.Variables).Retenciones_GetByAuxCodigo(auxCodigo);
        }

        [ThreadStatic]
        private GlobalesServicios.VariablesServicio _Variables = new GlobalesServicios.VariablesServicio();

        /// <summary>
        /// Opens a new Entities context from Variables.CadenaConexio instead of using db. It
        /// materializes with ToList every Denom_origen_variedad_limites row whose Fk_denom_origen
        /// equals CodigoDO, so no match gives an empty list.
        /// </summary>
        public List<Denom_origen_variedad_limites> getDOVariedadLimites(short CodigoDO)
        {
            return new Entities(Variables.CadenaConexio).Denom_origen_variedad_limites.Where(x => x.Fk_denom_origen == CodigoDO).ToList();
        }
    }
}

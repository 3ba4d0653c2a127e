using System;
using System.Collections.Generic;
using System.Data;
using Globales.ClasesGlobales.Documentos;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class LiquidacioneRepository : Repositorio<Liquidacione>
    {
        public LiquidacioneRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Liquidacione GetByIdIncludeLineas(string Serie, long Numero)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetListadoDiarioLiquidacion(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetListadoLiquidacion(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public List<LineaDocumentoDTO> GetLineasPersona(string persona)
        {
            return Lineas("`Documento` = @p0 AND `Persona` = @p1", persona);
        }

        public LiquidacionCampos Liquidacione_GetCamposReportBySerieNumero(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, List<Plantilla_parametros_liq_valor>> Liquidaciones_Articulos_GetPreciosByCampanya(List<string> articulos, int campanya)
        {
            throw new NotImplementedException();
        }

        public List<IvasPorcentajes> Liquidaciones_Articulos_PorcentajesIvaByPersona(string persona, List<string> articulos)
        {
            throw new NotImplementedException();
        }

        public bool Liquidaciones_ExistsBySeccionCampañaTipoRegimenNumLiqImportacio(int seccion, int campaña, byte tipoRegimenSS, long numLiqImportacio)
        {
            throw new NotImplementedException();
        }

        public bool Liquidaciones_ExistsSerieNumero(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public List<Liquidacione> Liquidaciones_GetAllIdsLiquidacion(List<long> listLiquidaciones)
        {
            throw new NotImplementedException();
        }

        public Dictionary<long, LiquidacionImportesPendientesDTO> Liquidaciones_GetImportesPendientes(List<long> listLiquidaciones)
        {
            throw new NotImplementedException();
        }

        public DateTime Liquidaciones_GetLastFechaLiqDefinitiva()
        {
            throw new NotImplementedException();
        }

        public List<Liquidacione> Liquidaciones_GetLiquidacionesByClase(int seccion, int campana, int? centro, int? empresa, short tipoliquidacion, DateTime? fechaInicio, DateTime? fechaFin, short clase, bool includes, List<string> listPersonas)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Liquidaciones_GetSeriesPersonas(List<string> listPersonas)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Liquidaciones_UpdateAll(List<Liquidacione> listImportaciones)
        {
            throw new NotImplementedException();
        }
    }
}

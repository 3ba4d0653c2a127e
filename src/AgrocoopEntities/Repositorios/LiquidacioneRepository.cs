/*
 * Handles settlement data: headers with lines, daily and full listings over lines joined to their
 * header, report totals, campaign prices per article, purchase VAT per article for a person,
 * pending amounts and batch saving. Several queries build their WHERE text with
 * Entities.Condiciones and pass the valores list it receives as parameters. Harvest filters come
 * from Alb_liqRepository.Cosecha and VAT from IvaRepository, both on this repository's context.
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
    public class LiquidacioneRepository : Repositorio<Liquidacione>
    {
        public LiquidacioneRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Las líneas de las liquidaciones con su cabecera y los nombres de la persona y el artículo.
        /// </summary>
        private static readonly string LineasConNombres = ConNombres("(SELECT q.*, l.`Linea`, l.`Fk_articulo`, l.`Cantidad`, l.`Precio`, l.`Importe` FROM `Liquidacione` q "
            + "JOIN `Liquidaciones_lineas` l ON (l.`Serie`, l.`Numero`) = (q.`Serie`, q.`Numero`))");

        public Liquidacione GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }

        public DataSet GetDataSetListadoDiarioLiquidacion(List<CosechasCondicion> condiciones)
        {
            // Uses the same source as the full listing, but goes through ListadoSuma with
            // PorDocumento.
            return ListadoSuma("ListadoDiarioLiquidacion", LineasConNombres, condiciones, PorDocumento);
        }

        public DataSet GetDataSetListadoLiquidacion(List<CosechasCondicion> condiciones)
        {
            return Listado("ListadoLiquidacion", LineasConNombres, condiciones);
        }

        public LiquidacionCampos Liquidacione_GetCamposReportBySerieNumero(string serie, long numero)
        {
            // Left joins keep a settlement that has no person or no lines, and then the sums are
            // NULL. Grouping by series and number gives one row, or null when the settlement does
            // not exist.
            return db.Consulta<LiquidacionCampos>("SELECT p.`Descripcion` AS `Persona`, SUM(l.`Cantidad`) AS `Cantidad`, SUM(l.`Importe`) AS `Importe` FROM `Liquidacione` q "
                + "LEFT JOIN `V_Personas` p ON p.`Codigo` = q.`Fk_persona` LEFT JOIN `Liquidaciones_lineas` l ON l.`Serie` = q.`Serie` AND l.`Numero` = q.`Numero` "
                + "WHERE q.`Serie` = @p0 AND q.`Numero` = @p1 GROUP BY q.`Serie`, q.`Numero`", serie, numero).FirstOrDefault();
        }

        public Dictionary<string, List<Plantilla_parametros_liq_valor>> Liquidaciones_Articulos_GetPreciosByCampanya(List<string> articulos, int campanya)
        {
            var valores = new List<object>();
            // C# evaluates arguments left to right, so valores.ToArray() runs after Condiciones
            // has received the list. The parameter rows are then grouped into one list per
            // article.
            return db.Lista<Plantilla_parametros_liq_valor>(Entities.Condiciones(valores, "`Fk_campaña` = {0}", campanya, "`Fk_articulo` IN ({0})", articulos), valores.ToArray())
                .GroupBy(p => p.Fk_articulo).ToDictionary(g => g.Key, g => g.ToList());
        }

        public List<IvasPorcentajes> Liquidaciones_Articulos_PorcentajesIvaByPersona(string persona, List<string> articulos)
        {
            var ivas = new IvaRepository(db, Variables);
            // One VAT lookup per article, in input order; an article with no matching group row
            // gets a null Iva.
            return articulos.Select(a => new IvasPorcentajes { Articulo = a, Iva = ivas.GetByGrupoIvaComprasPersonaGrupoIvaArticulo(persona, a) }).ToList();
        }

        public bool Liquidaciones_ExistsBySeccionCampañaTipoRegimenNumLiqImportacio(int seccion, int campaña, byte tipoRegimenSS, long numLiqImportacio)
        {
            return db.Lista<Liquidacione>("`Fk_seccion` = @p0 AND `Fk_campaña` = @p1 AND `Tipo_regimen_ss` = @p2 AND `Num_liq_importacio` = @p3", seccion, campaña, tipoRegimenSS, numLiqImportacio).Count > 0;
        }

        public bool Liquidaciones_ExistsSerieNumero(string serie, long numero)
        {
            return Existe(serie, numero);
        }

        public List<Liquidacione> Liquidaciones_GetAllIdsLiquidacion(List<long> listLiquidaciones)
        {
            return db.ListaEn<Liquidacione>("Id", listLiquidaciones);
        }

        public Dictionary<long, LiquidacionImportesPendientesDTO> Liquidaciones_GetImportesPendientes(List<long> listLiquidaciones)
        {
            return db.Consulta<LiquidacionImportesPendientesDTO>("SELECT q.`Id`, (SELECT COALESCE(SUM(l.`Importe`), 0) FROM `Liquidaciones_lineas` l WHERE l.`Serie` = q.`Serie` AND l.`Numero` = q.`Numero`) "
                + "- (SELECT COALESCE(SUM(p.`Importe`), 0) FROM `Pagos_cuenta` p WHERE p.`Id_liquidacion` = q.`Id`) AS `Pendiente` FROM `Liquidacione` q WHERE " + Entities.In("Id", listLiquidaciones.Count),
                listLiquidaciones.Cast<object>().ToArray()).ToDictionary(i => i.Id);
        }

        public DateTime Liquidaciones_GetLastFechaLiqDefinitiva()
        {
            // When Escalar's result is null, DateTime.MinValue is returned.
            return (DateTime?)db.Escalar("SELECT MAX(`Fecha`) FROM `Liquidacione` WHERE `Definitiva`") ?? DateTime.MinValue;
        }

        public List<Liquidacione> Liquidaciones_GetLiquidacionesByClase(int seccion, int campana, int? centro, int? empresa, short tipoliquidacion, DateTime? fechaInicio, DateTime? fechaFin, short clase, bool includes, List<string> listPersonas)
        {
            var valores = new List<object>();
            // The Cosecha array alternates condition text and value; class and persons are
            // appended in the same pattern before one WHERE text is built.
            var liquidaciones = db.Lista<Liquidacione>(Entities.Condiciones(valores, Alb_liqRepository.Cosecha(seccion, campana, centro, tipoliquidacion, fechaInicio, fechaFin)
                .Concat(new object[] { "`Clase` = {0}", clase, "`Fk_persona` IN ({0})", listPersonas }).ToArray()), valores.ToArray());
            if (includes)
            {
                // With includes, CargaHijos is called separately for each settlement.
                liquidaciones.ForEach(l => db.CargaHijos(l));
            }
            return liquidaciones;
        }

        public Dictionary<string, string> Liquidaciones_GetSeriesPersonas(List<string> listPersonas)
        {
            var series = new Dictionary<string, string>();
            // Sorting by date before filling the dictionary lets later settlements overwrite
            // earlier ones, so each person maps to the series of their latest settlement.
            db.ListaEn<Liquidacione>("Fk_persona", listPersonas).OrderBy(l => l.Fecha).ToList().ForEach(l => series[l.Fk_persona] = l.Serie);
            return series;
        }

        public ObjGlobal Liquidaciones_UpdateAll(List<Liquidacione> liquidaciones)
        {
            var estado = GuardaTodo(liquidaciones, liquidaciones);
            // The ClsEstado from GuardaTodo is converted to an ObjGlobal carrying its Tag, Estado
            // and Mensaje.
            return new ObjGlobal(estado.Tag) { Estado = estado.Estado, Mensaje = estado.Mensaje };
        }
    }
}

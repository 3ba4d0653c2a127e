/*
 * Reads harvest delivery notes (Alb_liq) and builds their report DataSets, person lists, combos
 * and paged searches. Filtered queries build their WHERE through Campaña or Filtro. Both start
 * from the column/value pairs of Cosecha and pass them to Entities.Condiciones together with a
 * valores list owned by the caller. That list is passed in empty and is used afterwards as the
 * parameter array, so the builder must run before ToArray. The NOT EXISTS in Campaña and the
 * EXISTS in Filtro refer to the outer table by the bare name `Alb_liq`, so they only fit queries
 * whose outer table has that name and no alias.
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
    public class Alb_liqRepository : RepositorioDocumento<Alb_liq>
    {
        public Alb_liqRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Las líneas de los albaranes con su cabecera, los nombres de la finca, la persona y el artículo, y si están liquidadas.
        /// </summary>
        private static readonly string LineasConNombres = ConNombres("(SELECT c.*, l.`Id`, l.`Linea`, l.`Fk_finca`, l.`Fk_parcela`, l.`Fk_articulo`, l.`Cantidad`, l.`Precio`, l.`Importe`, f.`Descripcion` AS `Finca`, "
            + "EXISTS (SELECT 1 FROM `Liquidaciones_lineas` q WHERE q.`Fk_alb_liq_lin` = l.`Id`) AS `Liquidado` FROM `Alb_liq` c JOIN `Alb_liq_lin` l ON (l.`Serie`, l.`Numero`) = (c.`Serie`, c.`Numero`) LEFT JOIN `Finca` f ON f.`Codigo` = l.`Fk_finca`)");

        /// <summary>
        /// The key is composite (Serie, Numero).
        /// </summary>
        public bool Alb_liq_ExistsSerieNumero(string serie, long numero)
        {
            return Existe(serie, numero);
        }

        public ObjGlobal Alb_liq_GetAlbaranesByCampanaSeccion(SerieNumero serieNumero, List<string> personas, int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion, List<string> colSeries, DateTime? fechaInicio, DateTime? fechaFin, byte claseLiquidacion, string idFiltro, List<string> transportistas, bool? repetirAlbaranesLiquidados)
        {
            var valores = new List<object>();
            // C# evaluates arguments left to right, so Campaña fills valores before
            // valores.ToArray() runs. When serieNumero is null, both the series and the number
            // pairs get null values. The extra pairs go at the end, after the campaign and
            // liquidation conditions.
            var albaranes = db.Lista<Alb_liq>(Campaña(valores, seccion, campana, centro, tipoliquidacion, fechaInicio, fechaFin, colSeries, repetirAlbaranesLiquidados, claseLiquidacion,
                "`Fk_persona` IN ({0})", personas, "`Fk_transportista` IN ({0})", transportistas, "`Serie` = {0}", serieNumero == null ? null : serieNumero.Serie, "`Numero` = {0}", serieNumero == null ? null : (long?)serieNumero.Numero), valores.ToArray());
            // Every child table of each albarán is loaded.
            albaranes.ForEach(a => db.CargaHijos(a));
            return new ObjGlobal(albaranes);
        }

        public List<Articulo> Alb_liq_GetArticulosByIdParcela(int codigoFinca, int codigoParcela)
        {
            // Articles grown on that parcel of that farm, found through Fincas_cultivos.
            return db.Lista<Articulo>("`Codigo` IN (SELECT `Fk_articulo` FROM `Fincas_cultivos` WHERE `Fk_finca` = @p0 AND `Fk_parcela` = @p1)", codigoFinca, codigoParcela);
        }

        public Alb_liq Alb_liq_GetByAuxCodigo(string auxCodigo)
        {
            return GetByAuxCodigo(auxCodigo);
        }

        public Alb_liq Alb_liq_GetByIdIncludesSafata(string serie, long numero)
        {
            var albaran = db.Busca<Alb_liq>(serie, numero);
            // Only the first level of children is loaded here, which means the lines.
            db.CargaHijos(albaran, 1);
            // For each line, only the Alb_liq_lin_safata child is loaded. The ?. skips this step
            // when no albarán has that key.
            albaran?.Alb_liq_lin.ForEach(l => db.CargaHijos(l, 1, new[] { "Alb_liq_lin_safata" }));
            return albaran;
        }

        public Alb_liq Alb_liq_GetByIdIncludesTotal(string serie, long numero)
        {
            return GetByIdIncludes(serie, numero);
        }

        /// <summary>
        /// Lo que cada albarán tiene liquidado y sin liquidar (Liquidado 1 y 0).
        /// </summary>
        public DataSet Alb_liq_GetDataSet_ListadoAlbaranesCosechaEstados(List<CosechasCondicion> condiciones)
        {
            // Liquidado is one of the grouping columns, so an albarán can give two rows. For
            // example, one liquidated line of 100 and two open lines of 50 and 70 give a row with
            // Liquidado 1 and Cantidad 100, and a row with Liquidado 0 and Cantidad 120.
            return ListadoSuma("ListadoAlbaranesCosechaEstados", LineasConNombres, condiciones, PorDocumento + ", `Liquidado`");
        }

        public DataSet Alb_liq_GetDatasetListadoAlbaranesCosecha(Condicion condiciones)
        {
            // Same report as the list overload below, with the single condition wrapped in an
            // array.
            return Listado("ListadoAlbaranesCosecha", LineasConNombres, new[] { condiciones });
        }

        public DataSet Alb_liq_GetDatasetListadoAlbaranesCosecha(List<CosechasCondicion> condiciones)
        {
            return Listado("ListadoAlbaranesCosecha", LineasConNombres, condiciones);
        }

        /// <summary>
        /// Las líneas de ese albarán con los valores de sus parámetros de análisis.
        /// </summary>
        public DataSet Alb_liq_GetDatasetListadoAvisosASociosAlbaranesCosecha(DocumentacionElectronicaInfo albaran)
        {
            // No conditions are used here. @p0 and @p1 are the albarán's Serie and Numero. Because
            // of the LEFT JOINs, a line with n analysis values appears n times, and a line with
            // none appears once with a null Parametro and Valor.
            return Listado("ListadoAvisosASociosAlbaranesCosechaParam", "SELECT v.*, a.`Descripcion` AS `Parametro`, p.`Valor` FROM (" + LineasConNombres + ") v LEFT JOIN `Alb_liq_lin_parametros` p ON p.`Id_linea` = v.`Id` "
                + "LEFT JOIN `Parametros_analisis` a ON a.`Codigo` = p.`Fk_parametros_analisis` WHERE v.`Serie` = @p0 AND v.`Numero` = @p1", null, albaran.Serie, albaran.Numero);
        }

        public DataSet Alb_liq_GetDatasetListadoAvisosASociosAlbaranesCosecha(List<CosechasCondicion> condiciones)
        {
            return Listado("ListadoAvisosASociosAlbaranesCosecha", LineasConNombres, condiciones);
        }

        public DataSet Alb_liq_GetDatasetListadoDiarioABCCosecha(CosechasCondicion condiciones)
        {
            // Quantities and amounts are summed per campaign, person and article, so dates and
            // documents are merged.
            return ListadoSuma("ListadoDiarioABCCosecha", LineasConNombres, new[] { condiciones }, "`Fk_campaña`, `Fk_persona`, `Persona`, `Fk_articulo`, `Articulo`");
        }

        public DataSet Alb_liq_GetDatasetListadoDiarioAlbaranesCosecha(List<CosechasCondicion> condiciones)
        {
            return ListadoSuma("ListadoDiarioAlbaranesCosecha", LineasConNombres, condiciones, PorDocumento);
        }

        public DataSet Alb_liq_GetDatasetListadoDiarioAlbaranesCosechaSafata(List<CosechasCondicion> condiciones)
        {
            // The inner JOIN drops lines that have no safata rows and repeats a line once for each
            // safata row. Cantidad_safata sits beside the line's own Cantidad.
            return Listado("ListadoDiarioAlbaranesCosechaSafata", "SELECT v.*, s.`Cantidad` AS `Cantidad_safata` FROM (" + LineasConNombres + ") v JOIN `Alb_liq_lin_safata` s ON s.`Id_linea` = v.`Id`", condiciones);
        }

        public List<AlbaranLineaParticion> Alb_liq_GetProductoresByFincaSeccion(int idFinca, string tipoSeccion)
        {
            // The producers of that farm and section type, each with its percentage.
            return db.Consulta<AlbaranLineaParticion>("SELECT `Fk_persona`, `Porcentaje` FROM `Productore` WHERE `Fk_finca` = @p0 AND `Tipo_seccion` = @p1", idFinca, tipoSeccion);
        }

        public List<V_Personas> Alb_liq_GetTransportistasByCampanaSeccion(int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion, DateTime fechaInicio, DateTime fechaFin, List<string> colSeries, bool? repetirLiquidados, byte? claseLiquidacion)
        {
            var valores = new List<object>();
            // Campaña runs first and fills valores; Personas then reads them as its parameters.
            // Carriers are taken from Fk_transportista.
            return Personas("Fk_transportista", Campaña(valores, seccion, campana, centro, tipoliquidacion, fechaInicio, fechaFin, colSeries, repetirLiquidados, claseLiquidacion), valores);
        }

        public List<V_Personas> Alb_liq_GetV_PersonasByCampanaSeccion(int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion, DateTime fechaInicio, DateTime fechaFin, List<string> colSeries, bool? repetirLiquidados, byte? claseLiquidacion)
        {
            var valores = new List<object>();
            // Same filter as the carrier list, but people are taken from Fk_persona.
            return Personas("Fk_persona", Campaña(valores, seccion, campana, centro, tipoliquidacion, fechaInicio, fechaFin, colSeries, repetirLiquidados, claseLiquidacion), valores);
        }

        /// <summary>
        /// Las personas que la columna nombra en los albaranes que cumplen el WHERE.
        /// </summary>
        private List<V_Personas> Personas(string columna, string sqlWhere, List<object> valores)
        {
            // The column name and the WHERE text are inserted into the SQL text, and only the
            // values are bound as parameters. Results are ordered by description.
            return db.Consulta<V_Personas>(string.Format("SELECT * FROM `V_Personas` WHERE `Codigo` IN (SELECT `{0}` FROM `Alb_liq` WHERE {1}) ORDER BY `Descripcion`", columna, sqlWhere), valores.ToArray());
        }

        /// <summary>
        /// Los albaranes de la campaña que no están en una liquidación de esa clase (salvo que se repitan).
        /// </summary>
        private static string Campaña(List<object> valores, int? seccion, int campana, int? centro, short? tipoliquidacion, DateTime? fechaInicio, DateTime? fechaFin, List<string> colSeries, bool? repetirLiquidados, byte? claseLiquidacion, params object[] mas)
        {
            // The pairs are joined in this order: Cosecha, the series list, the liquidation
            // exclusion, and then the caller's extra pairs. The exclusion rejects an albarán when
            // any of its lines appears in a liquidation of that Clase. When repetirLiquidados is
            // true, null is passed in place of the class.
            return Entities.Condiciones(valores, Cosecha(seccion, campana, centro, tipoliquidacion, fechaInicio, fechaFin).Concat(new object[] { "`Serie` IN ({0})", colSeries,
                "NOT EXISTS (SELECT 1 FROM `Liquidaciones_lineas` l JOIN `Liquidacione` q ON q.`Serie` = l.`Serie` AND q.`Numero` = l.`Numero` JOIN `Alb_liq_lin` n ON n.`Id` = l.`Fk_alb_liq_lin` "
                + "WHERE n.`Serie` = `Alb_liq`.`Serie` AND n.`Numero` = `Alb_liq`.`Numero` AND q.`Clase` = {0})", repetirLiquidados == true ? null : claseLiquidacion }).Concat(mas).ToArray());
        }

        /// <summary>
        /// Las condiciones de un albarán o una liquidación, para Entities.Condiciones.
        /// </summary>
        public static object[] Cosecha(int? seccion, int? campana, int? centro, short? tipoliquidacion, DateTime? fechaInicio, DateTime? fechaFin)
        {
            // Alternating pairs of a SQL fragment with a {0} placeholder and its value, six pairs
            // in all.
            return new object[] { "`Fk_seccion` = {0}", seccion, "`Fk_campaña` = {0}", campana, "`Fk_centro` = {0}", centro, "`Tipo_liquidacion` = {0}", tipoliquidacion, "`Fecha` >= {0}", fechaInicio, "`Fecha` <= {0}", fechaFin };
        }

        public List<Campañas> Campañas_GetCampañasBySeccion(int codigoSeccion)
        {
            // Ordered by Codigo.
            return db.Lista<Campañas>("`Fk_seccion` = @p0 ORDER BY `Codigo`", codigoSeccion);
        }

        public List<ColCombo> Campañas_GetColComboBySeccion(int codigoSeccion)
        {
            // Maps the campaigns to code/description combo items.
            return Campañas_GetCampañasBySeccion(codigoSeccion).Select(c => new ColCombo { Codigo = c.Codigo, Descripcion = c.Descripcion }).ToList();
        }

        public List<Alb_liq> GetWPagFiltro(ushort nPag, string persona, string articulo, int? seccion, int? campaña, string serie, long? numero, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros)
        {
            var valores = new List<object>();
            // Take caps the page so that NumRegistros rows are not exceeded in total. For example,
            // with a page size of 50, NumRegistros 120 and nPag 2, Min(50, 120 - 100) = 20 rows. A
            // page past the cap gives a negative count, and Take then returns nothing. A null
            // NumRegistros leaves only the page size as the limit.
            return db.Pagina(typeof(Alb_liq), nPag, Filtro(valores, persona, articulo, seccion, campaña, serie, numero, DesdeFecha, HastaFecha), valores.ToArray()).Cast<Alb_liq>()
                .Take((int)Math.Min(Entities.RegistrosPagina, (NumRegistros ?? int.MaxValue) - nPag * Entities.RegistrosPagina)).ToList();
        }

        public int GetWPagesFiltro(string persona, string articulo, int? seccion, int? campaña, string serie, long? numero, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros)
        {
            var valores = new List<object>();
            // The page count is the smaller of the real count and the pages that NumRegistros
            // allows.
            return Math.Min(db.NumPaginas(typeof(Alb_liq), Filtro(valores, persona, articulo, seccion, campaña, serie, numero, DesdeFecha, HastaFecha), valores.ToArray()), Entities.Paginas(NumRegistros ?? int.MaxValue));
        }

        /// <summary>
        /// Los albaranes con esos datos y una línea del artículo; NumRegistros es el máximo que se busca.
        /// </summary>
        private static string Filtro(List<object> valores, string persona, string articulo, int? seccion, int? campaña, string serie, long? numero, DateTime? DesdeFecha, DateTime? HastaFecha)
        {
            // Centro and tipo de liquidación are passed as null. An article filter keeps albaranes
            // that have at least one line of that article.
            return Entities.Condiciones(valores, Cosecha(seccion, campaña, null, null, DesdeFecha, HastaFecha).Concat(new object[] { "`Fk_persona` = {0}", persona, "`Serie` = {0}", serie, "`Numero` = {0}", numero,
                "EXISTS (SELECT 1 FROM `Alb_liq_lin` l WHERE l.`Serie` = `Alb_liq`.`Serie` AND l.`Numero` = `Alb_liq`.`Numero` AND l.`Fk_articulo` = {0})", articulo }).ToArray());
        }

        public List<SeccionesCombo> Secciones_GetByTipoSeccion(string tipoSeccion)
        {
            // Combo rows from Seccione for that section type, ordered by description.
            return Combo<SeccionesCombo>("Seccione", "`Tipo_seccion` = @p0", tipoSeccion);
        }
    }
}

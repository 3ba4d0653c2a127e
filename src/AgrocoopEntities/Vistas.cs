/*
 * Declares the row shapes of SQL views and queries: each class pairs a Sql text with the columns
 * callers read back, and several build that text at type initialisation from other tables or
 * views. V_Declaracio_resum_collita nests V_DeclaracionCosechaPrimera's Sql as a derived table.
 * V_LineasDocumento builds a UNION ALL over fourteen document types by reading each table's shape
 * through Tabla.De.
 */
using System;
using System.Linq;

namespace AgrocoopEntities
{
    // Resultados de consultas: no son tablas. La que tiene su SQL (el campo público Sql, que solo lee
    // tablas) es una vista, que ActualizarEmpresa crea.

    /// <summary>
    /// Los valores de los parámetros fijos de las líneas de los albaranes de cosecha, con su socio.
    /// </summary>
    public class V_AlbLiqLinParametrosFijosSociosColumnas
    {
        /// <summary>
        /// Only Parametros_analisis marked Fijo pass, giving one row per albarán line and fixed
        /// parameter value; the subquery is then wrapped by Repositorio.ConNombres.
        /// </summary>
        public static readonly string Sql = Repositorio.ConNombres("(SELECT c.`Fecha`, c.`Fk_persona`, c.`Fk_campaña`, l.`Serie`, l.`Numero`, l.`Linea`, l.`Fk_articulo`, l.`Cantidad`, "
            + "a.`Descripcion` AS `Parametro`, v.`Valor` FROM `Alb_liq` c JOIN `Alb_liq_lin` l ON (l.`Serie`, l.`Numero`) = (c.`Serie`, c.`Numero`) "
            + "JOIN `Alb_liq_lin_parametros` v ON v.`Id_linea` = l.`Id` JOIN `Parametros_analisis` a ON a.`Codigo` = v.`Fk_parametros_analisis` WHERE a.`Fijo`)");
    }

    /// <summary>
    /// Only Codigo and Descripcion of Articulo, matching the two properties; Tags_GetArticulosByTag
    /// reads rows of this shape.
    /// </summary>
    public class V_ArticulosNombre
    {
        public const string Sql = "SELECT `Codigo`, `Descripcion` FROM `Articulo`";

        public string Codigo { get; set; }

        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Each Asientos_linea row with the Numero and Fecha of its Asientos_cabecera; the inner JOIN
    /// drops lines that have no cabecera.
    /// </summary>
    public class V_AsientosCabecera
    {
        public const string Sql = "SELECT l.*, c.`Numero`, c.`Fecha` FROM `Asientos_linea` l JOIN `Asientos_cabecera` c ON c.`Id` = l.`Fk_asientos_cabecera`";

        public Guid Id { get; set; }

        public decimal Numero { get; set; }

        public DateTime Fecha { get; set; }

        public decimal Debe { get; set; }

        public decimal Haber { get; set; }
    }

    /// <summary>
    /// Has no Sql, so it only gives the shape of rows read by other queries.
    /// </summary>
    public class V_Documentacion
    {
        public Guid Id { get; set; }

        public string Fichero { get; set; }

        public DateTime Fecha { get; set; }
    }

    /// <summary>
    /// Las hojas de carga con las líneas de sus albaranes.
    /// </summary>
    public class V_CargaDescarga
    {
        /// <summary>
        /// Alb_venta points to its hoja through Serie_hoja_carga and Numero_hoja_carga; the inner
        /// joins drop hojas with no albarán and albaranes with no lines.
        /// </summary>
        public const string Sql = "SELECT h.`Serie`, h.`Numero`, h.`Fecha`, a.`Fk_persona`, l.`Fk_articulo`, l.`Cantidad` FROM `Hoja_carga_cabecera` h "
            + "JOIN `Alb_venta` a ON (a.`Serie_hoja_carga`, a.`Numero_hoja_carga`) = (h.`Serie`, h.`Numero`) JOIN `Alb_venta_lineas` l ON (l.`Serie`, l.`Numero`) = (a.`Serie`, a.`Numero`)";
    }

    /// <summary>
    /// Lo cosechado de cada artículo en cada parcela, por campaña y socio.
    /// </summary>
    public class V_DeclaracionCosechaPrimera
    {
        /// <summary>
        /// Sums Cantidad over the albarán lines that share campaña, persona, finca, parcela and
        /// artículo; GROUP BY 1 to 5 refers to those five selected columns by position.
        /// </summary>
        public static readonly string Sql = Repositorio.ConNombres("(SELECT c.`Fk_campaña`, c.`Fk_persona`, l.`Fk_finca`, l.`Fk_parcela`, l.`Fk_articulo`, SUM(l.`Cantidad`) AS `Cantidad` "
            + "FROM `Alb_liq` c JOIN `Alb_liq_lin` l ON (l.`Serie`, l.`Numero`) = (c.`Serie`, c.`Numero`) GROUP BY 1, 2, 3, 4, 5)");
    }

    /// <summary>
    /// Lo cosechado de cada artículo por campaña, de cuántos socios y fincas.
    /// </summary>
    public class V_Declaracio_resum_collita
    {
        /// <summary>
        /// Reads V_DeclaracionCosechaPrimera.Sql, which initialises that class first; Socios and
        /// Fincas count distinct personas and fincas for each campaña and artículo.
        /// </summary>
        public static readonly string Sql = "SELECT `Fk_campaña`, `Fk_articulo`, `Articulo`, SUM(`Cantidad`) AS `Cantidad`, COUNT(DISTINCT `Fk_persona`) AS `Socios`, "
            + "COUNT(DISTINCT `Fk_finca`) AS `Fincas` FROM (" + V_DeclaracionCosechaPrimera.Sql + ") AS d GROUP BY 1, 2, 3";
    }

    public class V_Fichajes
    {
        /// <summary>
        /// Adds Dia, the calendar date of Fecha that the fichaje reports group by, and the person's
        /// Descripcion as Persona; the LEFT JOIN keeps fichajes that have no matching Persona.
        /// </summary>
        public const string Sql = "SELECT f.*, DATE(f.`Fecha`) AS `Dia`, p.`Descripcion` AS `Persona` FROM `Fichaje` f LEFT JOIN `Persona` p ON p.`Codigo` = f.`Fk_persona`";
    }

    public class V_FincasPropuestasModificacion
    {
        /// <summary>
        /// Every proposal row with its finca's Descripcion as Finca, which is NULL when the finca
        /// is not found.
        /// </summary>
        public const string Sql = "SELECT m.*, f.`Descripcion` AS `Finca` FROM `Fincas_propuestas_modificacion` m LEFT JOIN `Finca` f ON f.`Codigo` = m.`Fk_finca`";
    }

    public class V_FincasProductoresDescripciones
    {
        /// <summary>
        /// Productore rows whose finca exists, with the finca and persona descriptions; a missing
        /// Persona leaves Persona NULL.
        /// </summary>
        public const string Sql = "SELECT p.`Fk_finca`, f.`Descripcion` AS `Finca`, p.`Fk_persona`, e.`Descripcion` AS `Persona`, p.`Tipo_seccion` FROM `Productore` p "
            + "JOIN `Finca` f ON f.`Codigo` = p.`Fk_finca` LEFT JOIN `Persona` e ON e.`Codigo` = p.`Fk_persona`";

        public int Fk_finca { get; set; }

        public string Finca { get; set; }

        public string Fk_persona { get; set; }

        public string Persona { get; set; }

        public string Tipo_seccion { get; set; }
    }

    public class V_IncidenciasDescripciones
    {
        /// <summary>
        /// The LEFT JOIN adds Persona and keeps incidencias without a person;
        /// V_IncidenciasDescripcionesRepository filters, orders and pages this view.
        /// </summary>
        public const string Sql = "SELECT i.*, p.`Descripcion` AS `Persona` FROM `Incidencia` i LEFT JOIN `Persona` p ON p.`Codigo` = i.`Fk_persona`";

        public Guid Id { get; set; }

        public DateTime Fecha { get; set; }

        public string Fk_persona { get; set; }

        public string Persona { get; set; }

        public string Tipo { get; set; }

        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Las líneas de los documentos con la fecha, la persona y el centro de su cabecera (Documento); los que no
    /// tienen líneas dan una fila. Id_linea_origen es la línea de la que viene (la de una liquidación, su línea de
    /// albarán de cosecha); la columna que falta es NULL.
    /// </summary>
    public class V_LineasDocumento
    {
        /// <summary>
        /// Built once when the class initialises: Parte gives one SELECT per type, joined with
        /// UNION ALL so that duplicate rows are kept; every part yields the same thirteen columns
        /// in the same order, which UNION ALL needs.
        /// </summary>
        public static readonly string Sql = string.Join(" UNION ALL ", new[]
        {
            typeof(Facturas_venta), typeof(Alb_venta), typeof(Ped_venta), typeof(Pres_venta), typeof(Contratos_venta), typeof(Fac_compra),
            typeof(Alb_compra), typeof(Ped_compra), typeof(Contratos_compra), typeof(Alb_liq), typeof(Liquidacione), typeof(Op), typeof(Incidencia), typeof(Facturas_simpl_cabecera)
        }.Select(Parte));

        /// <summary>
        /// Las de la tabla @p0, con Fk_persona y Fk_articulo como en las tablas.
        /// </summary>
        public const string DeTabla = "(SELECT `Documento`, `Id`, `Serie`, `Numero`, `Linea`, `Fecha`, `Persona` AS `Fk_persona`, `Centro`, `Articulo` AS `Fk_articulo`, `Cantidad`, `Precio`, `Importe` "
            + "FROM `V_LineasDocumento` WHERE `Documento` = @p0)";

        /// <summary>
        /// Con Estado 1 si alguna línea viene de esta, 0 si no.
        /// </summary>
        public const string ConEstado = "SELECT * FROM (SELECT v.*, EXISTS(SELECT 1 FROM `V_LineasDocumento` s WHERE s.`Id_linea_origen` = v.`Id`) AS `Estado` FROM `V_LineasDocumento` v) AS v";

        /// <summary>
        /// Builds one document type's SELECT from its Tabla shape. Alias c is the header table, and
        /// l is the line table, or the header itself when the type has no matching child list.
        /// </summary>
        private static string Parte(Type tipo)
        {
            var c = Tabla.De(tipo);
            // Only the first child property whose name contains _lin is joined; other child lists
            // are ignored, and a type without one yields one row per header.
            var hijo = c.Hijos.FirstOrDefault(h => h.Name.Contains("_lin"));
            var l = hijo == null ? c : Tabla.De(Tabla.TipoHijo(hijo));
            // col qualifies a column with alias c or l, or writes the literal NULL when that table
            // lacks it; when l is c, every column uses alias c, the only alias in that query.
            Func<Tabla, string, string> col = (t, n) => t.Columna(n) == null ? "NULL" : (t == c ? "c.`" : "l.`") + n + "`";
            // Nombre fills both the Documento literal and the FROM table. Slot 13 joins the lines
            // by pairing ColumnasHijo with the header keys in order; with keys Serie and Numero
            // and no ForeignKey, this gives l.`Serie` = c.`Serie` AND l.`Numero` = c.`Numero`.
            // Articulo is read from Articulo when the line has it and from Fk_articulo otherwise,
            // and Id_linea_origen comes from Fk_alb_liq_lin when present.
            return string.Format("SELECT '{0}' AS `Documento`, {1} AS `Id`, {2} AS `Serie`, {3} AS `Numero`, {4} AS `Linea`, {5} AS `Fecha`, {6} AS `Persona`, {7} AS `Centro`, {8} AS `Articulo`, {9} AS `Cantidad`, {10} AS `Precio`, {11} AS `Importe`, {12} AS `Id_linea_origen` FROM `{0}` c{13}",
                c.Nombre, col(l, "Id"), col(c, "Serie"), col(c, "Numero"), col(l, "Linea"), col(c, "Fecha"), col(c, "Fk_persona"), col(c, "Fk_centro"),
                col(l, l.Columna("Articulo") == null ? "Fk_articulo" : "Articulo"), col(l, "Cantidad"), col(l, "Precio"), col(l, "Importe"), col(l, l.Columna("Fk_alb_liq_lin") == null ? "Id_linea_origen" : "Fk_alb_liq_lin"),
                hijo == null ? "" : string.Format(" JOIN `{0}` l ON {1}", l.Nombre, string.Join(" AND ", c.ColumnasHijo(hijo).Zip(c.Claves, (h, k) => string.Format("l.`{0}` = c.`{1}`", h, k.Name)))));
        }
    }

    public class V_Movimientos
    {
        /// <summary>
        /// The LEFT JOIN keeps movements whose Articulo is not found, leaving Articulo_descripcion
        /// NULL.
        /// </summary>
        public const string Sql = "SELECT `m`.*, `a`.`Descripcion` AS `Articulo_descripcion` FROM `Movimiento` `m` LEFT JOIN `Articulo` `a` ON `a`.`Codigo` = `m`.`Articulo`";

        public Guid Id { get; set; }

        public string E_S_N { get; set; }

        public DateTime Fecha_hora { get; set; }

        public string SerieTipoDoc { get; set; }

        public string Tipo_movimiento { get; set; }

        public long Numero { get; set; }

        public int? Linea { get; set; }

        public string Articulo { get; set; }

        public string Articulo_descripcion { get; set; }

        public string Almacen { get; set; }

        public string Lote { get; set; }

        public decimal Cantidad { get; set; }

        public decimal? Precio { get; set; }

        public int? Fk_centro { get; set; }
    }

    public class V_MovimientosN43Descripciones
    {
        /// <summary>
        /// Adds the Fk_concepto mapped for each movement's Fk_entidad and Concepto_banco pair; an
        /// unmapped movement keeps a NULL Fk_concepto, which fits the nullable short, and several
        /// matching mappings repeat the movement.
        /// </summary>
        public const string Sql = "SELECT m.*, r.`Fk_concepto` FROM `Movimientos_N43` m LEFT JOIN `Relacion_Conceptos_propios_banco` r "
            + "ON r.`Fk_entidad` = m.`Fk_entidad` AND r.`Id_concepto_banco` = m.`Concepto_banco`";

        public Guid Id { get; set; }

        public DateTime Fecha { get; set; }

        public decimal Importe { get; set; }

        public short? Fk_concepto { get; set; }
    }

    public class V_Op
    {
        /// <summary>
        /// The whole Op table passed through Repositorio.ConNombres; V_OpRepository selects every
        /// column of it for CalidadOp.
        /// </summary>
        public static readonly string Sql = Repositorio.ConNombres("`Op`");
    }

    public class V_Personas
    {
        /// <summary>
        /// Also selects Cliente, Proveedor, Socio, Representante and Fk_representante, which the
        /// filters in V_PersonasRepository and Tags_GetPersonasByTag test, even though the class
        /// exposes only Codigo and Descripcion.
        /// </summary>
        public const string Sql = "SELECT `Codigo`, `Descripcion`, `Cliente`, `Proveedor`, `Socio`, `Representante`, `Fk_representante` FROM `Persona`";

        public string Codigo { get; set; }

        public string Descripcion { get; set; }
    }

    public class V_PrevisionesLineas
    {
        /// <summary>
        /// Lines join their Previsione on Serie and Numero together; Venta_compra comes from the
        /// header, so filtering by it keeps or drops whole previsiones.
        /// </summary>
        public const string Sql = "SELECT c.`Serie`, c.`Numero`, c.`Fecha`, c.`Fk_persona`, c.`Venta_compra`, l.`Linea`, l.`Fk_articulo`, l.`Cantidad` FROM `Previsione` c "
            + "JOIN `Previsiones_lineas` l ON (l.`Serie`, l.`Numero`) = (c.`Serie`, c.`Numero`)";
    }
}

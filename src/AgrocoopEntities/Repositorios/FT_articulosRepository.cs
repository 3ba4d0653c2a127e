/*
 * Technical sheets: loads one with its escandallos, proposes the next code for an article, and
 * builds the sheet report that lists every escandallo line with article and component
 * descriptions.
 */
using System;
using System.Data;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class FT_articulosRepository : Repositorio<FT_articulos>
    {
        public FT_articulosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// La ficha con sus escandallos, sin sus líneas.
        /// </summary>
        public FT_articulos FT_Articulos_GetByIdIncludesBasic(string codigo_FT)
        {
            // Passes 1 as Primera's first argument, where the escandallo lookups pass
            // int.MaxValue.
            return Primera(1, "`Codigo` = @p0", codigo_FT);
        }

        /// <summary>
        /// El del artículo, un guion y el número siguiente.
        /// </summary>
        public string FT_Articulos_GetNewId(string codigoArticulo)
        {
            // Takes codes that start with the article code and a dash and strips that prefix;
            // SUBSTRING is 1-based, hence the +2. The rest is read as an unsigned number, and the
            // maximum is kept. Example: for "A1" with "A1-3" and "A1-10", the suffixes are 3 and
            // 10, so the new code is "A1-11", because the comparison is numeric, not textual.
            var ultima = db.Escalar("SELECT MAX(CAST(SUBSTRING(`Codigo`, CHAR_LENGTH(@p0) + 2) AS UNSIGNED)) FROM `FT_articulos` WHERE `Fk_articulo` = @p0 AND `Codigo` LIKE CONCAT(@p0, '-%')", codigoArticulo);
            return codigoArticulo + "-" + (Convert.ToInt64(ultima) + 1);
        }

        /// <summary>
        /// La ficha con las líneas de sus escandallos.
        /// </summary>
        public DataSet GetDataSetFichaTecnica(string ft)
        {
            // LEFT JOINs keep a sheet that has no escandallo or no lines as one row with null line
            // columns; otherwise there is one row per escandallo line. No condition list is
            // passed.
            return Listado("FichaTecnica", "SELECT f.`Codigo`, f.`Descripcion`, f.`Fk_articulo`, a.`Descripcion` AS `Articulo`, l.`Linea`, l.`Fk_articulo` AS `Componente`, c.`Descripcion` AS `Componente_descripcion`, l.`Cantidad` "
                + "FROM `FT_articulos` f LEFT JOIN `Articulo` a ON a.`Codigo` = f.`Fk_articulo` LEFT JOIN `Escandallo_cabecera` e ON e.`Fk_ft_articulo` = f.`Codigo` "
                + "LEFT JOIN `Escandallo_lineas` l ON l.`Fk_escandallo_cabecera` = e.`Id` LEFT JOIN `Articulo` c ON c.`Codigo` = l.`Fk_articulo` WHERE f.`Codigo` = @p0", null, ft);
        }
    }
}

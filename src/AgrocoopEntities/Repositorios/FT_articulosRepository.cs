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
            return Primera(1, "`Codigo` = @p0", codigo_FT);
        }

        /// <summary>
        /// El del artículo, un guion y el número siguiente.
        /// </summary>
        public string FT_Articulos_GetNewId(string codigoArticulo)
        {
            var ultima = db.Escalar("SELECT MAX(CAST(SUBSTRING(`Codigo`, CHAR_LENGTH(@p0) + 2) AS UNSIGNED)) FROM `FT_articulos` WHERE `Fk_articulo` = @p0 AND `Codigo` LIKE CONCAT(@p0, '-%')", codigoArticulo);
            return codigoArticulo + "-" + (Convert.ToInt64(ultima) + 1);
        }

        public DataSet GetDataSetFichaTecnica(string ft)
        {
            throw new NotImplementedException();
        }
    }
}

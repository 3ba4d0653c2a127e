/*
 * Reads rows linked to a tag: Articulo and Persona rows whose Codigo appears in the Tags table
 * under that tag, plus the tag descriptions sorted by Descripcion. Both tag queries start from the
 * same ConTag subquery, so the tag value must always be passed first, as @p0.
 */
using System.Collections.Generic;
using System.Linq;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Tags_descripcionesRepository : Repositorio
    {
        public Tags_descripcionesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<V_ArticulosNombre> Tags_GetArticulosByTag(string tag)
        {
            return db.Lista<V_ArticulosNombre>(ConTag("Fk_articulo"), tag);
        }

        public List<V_Personas> Tags_GetPersonasByTag(string tag, string CodigoRepresentanteConectado)
        {
            // A null or empty CodigoRepresentanteConectado (@p1) makes the second condition true
            // for every row; any other value keeps only rows whose Fk_representante equals it.
            return db.Lista<V_Personas>(Entities.Where(ConTag("Fk_persona"), "COALESCE(@p1, '') = '' OR `Fk_representante` = @p1"), tag, CodigoRepresentanteConectado);
        }

        public List<string> Tags_descripciones_GetDesc()
        {
            return db.Lista<Tags_descripciones>("1 = 1 ORDER BY `Descripcion`").Select(t => t.Descripcion).ToList();
        }

        /// <summary>
        /// Las filas cuyo código está en la columna dada de los tags @p0.
        /// </summary>
        private static string ConTag(string columna)
        {
            return string.Format("`Codigo` IN (SELECT `{0}` FROM `Tags` WHERE `Fk_tags_descripciones` = @p0)", columna);
        }
    }
}

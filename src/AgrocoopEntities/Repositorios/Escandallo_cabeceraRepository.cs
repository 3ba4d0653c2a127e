/*
 * Finds an article's escandallo: the newest one, the newest up to a date, or the one for a
 * technical sheet. It builds a tree of component articles by following each line's article into
 * that article's own newest escandallo. The same tree is used to refuse a line that would make an
 * article contain itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Escandallo_cabeceraRepository : Repositorio<Escandallo_cabecera>
    {
        public Escandallo_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool Escandallo_ExistsEscandalloArticulo(string codigoArticulo)
        {
            // With no date and no type, any escandallo of the article counts.
            return Escandallo(codigoArticulo, null, null) != null;
        }

        /// <summary>
        /// El vigente en la fecha (sin ella, el último).
        /// </summary>
        public Escandallo_cabecera Escandallo_cabecera_getByArticuloIncludes(string codigoArticulo, DateTime? fecha)
        {
            return Escandallo(codigoArticulo, fecha, null);
        }

        public Escandallo_cabecera Escandallo_cabecera_getByArticuloYFichaTecnicaIncludes(string codigoArticulo, string fichaTecnica)
        {
            // Filters by article and technical sheet, without ordering.
            return Primera(int.MaxValue, "`Fk_articulo` = @p0 AND `Fk_ft_articulo` = @p1", codigoArticulo, fichaTecnica);
        }

        public EscandalloLineaViewModel Escandallo_cabecera_getTreeView(string codigoArticulo)
        {
            // The root node has quantity 1, and no type filter applies.
            return Arbol(codigoArticulo, 1, null);
        }

        /// <summary>
        /// Estado false si el artículo es el principal o, en los escandallos del tipo, lo contiene.
        /// </summary>
        public ObjGlobal ValidaEscandalloLineaParaAñadir(byte tipoEscandallo, string articuloPrincipal, string articulo)
        {
            return ObjGlobal.Intenta(() =>
            {
                // The candidate's tree includes the candidate itself, so adding the principal
                // article to its own escandallo is refused too. Example: with principal A and
                // candidate B, where B's escandallo has C and C's has A, the search finds A two
                // levels down and throws.
                if (Contiene(Arbol(articulo, 1, tipoEscandallo), articuloPrincipal))
                {
                    throw new ArgumentException(articulo + " contiene " + articuloPrincipal);
                }
                return true;
            });
        }

        private Escandallo_cabecera Escandallo(string articulo, DateTime? fecha, byte? tipo)
        {
            // A null fecha or tipo disables that filter through the @p IS NULL tests; Fecha DESC
            // puts the newest qualifying escandallo first.
            return Primera(int.MaxValue, "`Fk_articulo` = @p0 AND (@p1 IS NULL OR `Fecha` <= @p1) AND (@p2 IS NULL OR `Tipo` = @p2) ORDER BY `Fecha` DESC", articulo, fecha, tipo);
        }

        private EscandalloLineaViewModel Arbol(string articulo, decimal cantidad, byte? tipo)
        {
            // Each node runs one Escandallo query, so a tree costs one query per node.
            var escandallo = Escandallo(articulo, null, tipo);
            // Children follow the escandallo's lines in Linea order, each with that line's
            // Cantidad as stored, not multiplied by the parent's. An article with no escandallo
            // becomes a leaf.
            return new EscandalloLineaViewModel
            {
                Fk_articulo = articulo,
                Cantidad = cantidad,
                Lineas = escandallo == null ? new List<EscandalloLineaViewModel>() : escandallo.Escandallo_lineas.OrderBy(l => l.Linea).Select(l => Arbol(l.Fk_articulo, l.Cantidad, tipo)).ToList()
            };
        }

        private static bool Contiene(EscandalloLineaViewModel nodo, string articulo)
        {
            // Depth-first; stops at the first node whose article matches.
            return nodo.Fk_articulo == articulo || nodo.Lineas.Any(l => Contiene(l, articulo));
        }
    }
}

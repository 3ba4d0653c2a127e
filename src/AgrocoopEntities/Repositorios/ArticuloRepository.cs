/*
 * Article repository: reads one article's theoretical weight, loads articles and their named view
 * rows by lists of codes, and loads an article with its default includes. It also builds the
 * tariff and stock-movement report data sets through the inherited Listado, each filtered by one
 * ArticulosCondicion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ArticuloRepository : Repositorio<Articulo>
    {
        public ArticuloRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public decimal Articulo_GetPesoTeoricoById(string codigo)
        {
            // The scalar goes through Convert.ToDecimal, so the column value must be convertible
            // to decimal.
            return Convert.ToDecimal(db.Escalar("SELECT `Peso_teorico` FROM `Articulo` WHERE `Codigo` = @p0", codigo));
        }

        public List<Articulo> Articulos_GetByIds(List<string> codigosArticulo)
        {
            return GetByIds(codigosArticulo);
        }

        public Articulo GetByIdIncludeDefault(string codigo)
        {
            return GetByIdIncludes(codigo);
        }

        public DataSet GetDatasetTarifas(ArticulosCondicion condicion)
        {
            // The tariff report uses the query ConNombres builds for the `Tarifas` table, with the
            // single condition wrapped in an array.
            return Listado("ArticulosControlTarifas", ConNombres("`Tarifas`"), new[] { condicion });
        }

        /// <summary>
        /// Los movimientos de estoc, con el nombre del artículo.
        /// </summary>
        public DataSet GetDatasetV_ArticulosNombreByCondiciones(ArticulosCondicion condicion)
        {
            // Unlike the tariff report, this one passes its own SELECT over the `V_Movimientos`
            // view rather than a ConNombres query.
            return Listado("ArticulosControlMovimientos", "SELECT * FROM `V_Movimientos`", new[] { condicion });
        }

        public List<V_ArticulosNombre> V_ArticulosNombre_GetByIds(List<string> codigosArticulo)
        {
            // Matches the view's Codigo column against all the given codes in one ListaEn call.
            return db.ListaEn<V_ArticulosNombre>("Codigo", codigosArticulo);
        }
    }
}

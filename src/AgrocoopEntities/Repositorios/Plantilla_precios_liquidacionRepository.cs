/*
 * Answers whether a liquidation template already holds a base price for a section, campaign and
 * article.
 */
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Plantilla_precios_liquidacionRepository : Repositorio
    {
        public Plantilla_precios_liquidacionRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool Plantillas_liquidacion_ExistsPrecioBase(int seccion, int campanya, string articulo)
        {
            // The base price is the row with no analysis parameter; rows tied to a parameter do
            // not count.
            return db.Lista<Plantilla_parametros_liq_valor>("`Fk_seccion` = @p0 AND `Fk_campaña` = @p1 AND `Fk_articulo` = @p2 AND `Fk_parametros_analisis` IS NULL", seccion, campanya, articulo).Count > 0;
        }
    }
}

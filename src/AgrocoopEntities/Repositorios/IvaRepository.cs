using System.Linq;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class IvaRepository : Repositorio<Iva>
    {
        public IvaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Iva GetByGrupoIvaComprasPersonaGrupoIvaArticulo(string Persona, string Articulo)
        {
            return GetByGrupos("Iva_compras", Persona, Articulo);
        }

        public Iva GetByGrupoIvaVentasPersonaGrupoIvaArticulo(string Persona, string Articulo)
        {
            return GetByGrupos("Iva_ventas", Persona, Articulo);
        }

        public Iva GetByIvaReIrpf(decimal? iva, decimal? re)
        {
            return db.Lista<Iva>("`Porcentaje` = @p0 AND `Recargo` = @p1", iva ?? 0, re ?? 0).FirstOrDefault();
        }

        /// <summary>
        /// El IVA que da la columna (de ventas o de compras) de la fila de los grupos de IVA de la persona y del artículo.
        /// </summary>
        private Iva GetByGrupos(string columna, string persona, string articulo)
        {
            return db.Lista<Iva>(string.Format("`Codigo` = (SELECT `g`.`{0}` FROM `Ivas_grupos_articulo_persona` `g` JOIN `Persona` `p` ON `p`.`Fk_ivas_grupos_personas` = `g`.`Fk_ivas_grupos_personas` "
                + "JOIN `Articulo` `a` ON `a`.`Fk_ivas_grupos_articulos` = `g`.`Fk_ivas_grupos_articulos` WHERE `p`.`Codigo` = @p0 AND `a`.`Codigo` = @p1)", columna), persona, articulo).FirstOrDefault();
        }
    }
}

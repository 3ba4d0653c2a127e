/*
 * Finds the Dtos_grupos_articulo_persona row for a person group and an article group.
 */
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Dtos_grupos_articulo_personaRepository : Repositorio<Dtos_grupos_articulo_persona>
    {
        public Dtos_grupos_articulo_personaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Dtos_grupos_articulo_persona GetByCodigosGrupos(short GrupoPersona, short GrupoArticulo)
        {
            // The key order is person group first, then article group.
            return GetById(GrupoPersona, GrupoArticulo);
        }
    }
}

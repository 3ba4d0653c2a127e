/*
 * Loads the user fields of one Tipo, then loads each field's children.
 */
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Campos_usuarioRepository : Repositorio<Campos_usuario>
    {
        public Campos_usuarioRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<Campos_usuario> Campos_usuario_GetAllIncludesByTipo(byte cliente_articulo)
        {
            var campos = db.Lista<Campos_usuario>("`Tipo` = @p0", cliente_articulo);
            // Children are loaded with a separate CargaHijos call per field after the list query.
            campos.ForEach(c => db.CargaHijos(c));
            return campos;
        }
    }
}

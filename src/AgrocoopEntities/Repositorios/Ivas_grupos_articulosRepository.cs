using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Ivas_grupos_articulosRepository : Repositorio<Ivas_grupos_articulos>
    {
        public Ivas_grupos_articulosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Ivas_grupos_personasRepository : Repositorio<Ivas_grupos_personas>
    {
        public Ivas_grupos_personasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

using System;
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
            throw new NotImplementedException();
        }
    }
}

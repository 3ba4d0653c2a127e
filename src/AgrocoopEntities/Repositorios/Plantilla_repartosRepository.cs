using System;
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Plantilla_repartosRepository : Repositorio<Plantilla_repartos>
    {
        public Plantilla_repartosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<Plantilla_repartos> Plantillas_reparto_GetAllIncludes()
        {
            throw new NotImplementedException();
        }

        public List<Plantilla_repartos> Plantillas_reparto_GetBy2PlantillasIncludes(short? plantilla1, short? plantilla2)
        {
            throw new NotImplementedException();
        }
    }
}

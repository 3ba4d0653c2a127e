/*
 * Loads distribution templates together with their children, either all of them or up to two
 * chosen ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
            // Every template is loaded, then ConHijos loads its children.
            return ConHijos(db.Lista<Plantilla_repartos>());
        }

        public List<Plantilla_repartos> Plantillas_reparto_GetBy2PlantillasIncludes(short? plantilla1, short? plantilla2)
        {
            // Null ids are dropped. Passing one null and one value fetches a single template, and
            // passing two nulls fetches by an empty list.
            return ConHijos(GetByIds(new[] { plantilla1, plantilla2 }.Where(p => p.HasValue)));
        }
    }
}

/*
 * Gives warehouse quantities for a list of warehouse codes: it takes the Existencias rows from
 * MovimientoRepository, queried through db.Consulta, and keeps those whose Almacen is in the list.
 */
using System.Collections.Generic;
using System.Linq;
using Globales;
using GlobalesServicios;
using static AgrocoopEntities.MovimientoRepository;

namespace AgrocoopEntities
{
    public class AlmaceneRepository : Repositorio<Almacene>
    {
        public AlmaceneRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<AlmacenCantidades> Almacenes_GetCantidadesByCodigos(List<string> codigosAlmacen)
        {
            // Codes are matched exactly, in memory, with Contains on the rows Existencias returns,
            // so an empty code list yields an empty result.
            return Existencias(db.Consulta<AlmacenCantidades>, null).Where(e => codigosAlmacen.Contains(e.Almacen)).ToList();
        }
    }
}

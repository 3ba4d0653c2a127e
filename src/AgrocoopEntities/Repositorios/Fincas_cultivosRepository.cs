/*
 * Finds one crop record of a farm, either the earliest for an article from a date onward or the
 * latest for a plot, and returns null when none matches.
 */
using System;
using System.Linq;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Fincas_cultivosRepository : Repositorio<Fincas_cultivos>
    {
        public Fincas_cultivosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Fincas_cultivos GetByIDFincaArticuloDesdeFecha(int idFinca, string articulo, DateTime desdefecha)
        {
            return db.Lista<Fincas_cultivos>("`Fk_finca` = @p0 AND `Fk_articulo` = @p1 AND `Fecha` >= @p2 ORDER BY `Fecha`", idFinca, articulo, desdefecha).FirstOrDefault();
        }

        public Fincas_cultivos GetByIdFincaParcela(int idFinca, int idParcela)
        {
            // Sorting by Fecha descending makes FirstOrDefault return the plot's most recent crop.
            return db.Lista<Fincas_cultivos>("`Fk_finca` = @p0 AND `Fk_parcela` = @p1 ORDER BY `Fecha` DESC", idFinca, idParcela).FirstOrDefault();
        }
    }
}

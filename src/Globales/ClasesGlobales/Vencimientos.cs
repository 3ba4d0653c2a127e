/*
 * Plain carrier for one due item: person key, date, forecast date, total amount and the part still
 * pending.
 */
using System;

namespace Globales.ClasesGlobales.Vencimientos
{
    public class VencimientoDTO
    {
        public Guid Id { get; set; }

        public string Fk_persona { get; set; }

        public DateTime Fecha { get; set; }

        public DateTime Fecha_prevision { get; set; }

        public decimal Importe { get; set; }

        public decimal Pendiente { get; set; }
    }
}

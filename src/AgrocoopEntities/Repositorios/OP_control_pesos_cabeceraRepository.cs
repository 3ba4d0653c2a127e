using System;
using System.Collections.Generic;
using System.Linq;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class OP_control_pesos_cabeceraRepository : Repositorio<OP_control_pesos_cabecera>
    {
        public OP_control_pesos_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Los controles desde el día de esa fecha, con sus pesos; sin traerCabecerasConPesos, los que no tienen.
        /// </summary>
        public List<OP_control_pesos_cabecera> OP_control_pesos_cabecera_GetByFechaInicio(DateTime fechaInicio, bool traerCabecerasConPesos)
        {
            var cabeceras = db.Lista<OP_control_pesos_cabecera>("`Fecha_inicio` >= DATE(@p0) ORDER BY `Fecha_inicio`", fechaInicio);
            cabeceras.ForEach(c => db.CargaHijos(c));
            return cabeceras.Where(c => traerCabecerasConPesos || c.OP_control_pesos_lineas.Count == 0).ToList();
        }
    }
}

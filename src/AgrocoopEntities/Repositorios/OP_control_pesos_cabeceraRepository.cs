using System;
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class OP_control_pesos_cabeceraRepository : Repositorio<OP_control_pesos_cabecera>
    {
        public OP_control_pesos_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<OP_control_pesos_cabecera> OP_control_pesos_cabecera_GetByFechaInicio(DateTime fechaInicio, bool traerCabecerasConPesos)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using Globales.ClasesGlobales.Vencimientos;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class cartera_vencimientosRepository : Repositorio<cartera_vencimientos>
    {
        public cartera_vencimientosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<cartera_vencimientos> cartera_vencimientos_GetByIdListIncludes(List<Guid> listIds)
        {
            throw new NotImplementedException();
        }

        public List<VencimientoDTO> cartera_vencimientos_GetDTOByFechaInicioFechaFin(bool CobradoPagado, DateTime fechaInicio, DateTime fechaFin, DateTime FechaInicioPrevision)
        {
            throw new NotImplementedException();
        }
    }
}

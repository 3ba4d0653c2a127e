using System;
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Movimientos_cajaRepository : Repositorio<Movimientos_caja>
    {
        public Movimientos_cajaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<Movimientos_caja> Movimientos_caja_GetByTerminalFecha(short? terminal, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            throw new NotImplementedException();
        }
    }
}

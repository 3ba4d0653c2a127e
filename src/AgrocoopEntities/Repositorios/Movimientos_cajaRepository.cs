/*
 * Lists cash register movements by terminal and date range, ordered by date.
 */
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
            // Each null argument drops its filter: a null terminal matches all rows, and a null
            // bound is replaced by the row's own Fecha, leaving that side open.
            return db.Lista<Movimientos_caja>("(@p0 IS NULL OR `Terminal` = @p0) AND `Fecha` BETWEEN IFNULL(@p1, `Fecha`) AND IFNULL(@p2, `Fecha`) ORDER BY `Fecha`", terminal, fechaDesde, fechaHasta);
        }
    }
}

/*
 * Reads cartera_vencimientos in two ways: by a list of Ids, with their children loaded through the
 * base ConHijos, and as VencimientoDTO rows for a date range carrying what is still pending after
 * payments.
 */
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
            return ConHijos(GetByIds(listIds));
        }

        /// <summary>
        /// Los de esas fechas con lo pendiente; con CobradoPagado, también los saldados.
        /// </summary>
        public List<VencimientoDTO> cartera_vencimientos_GetDTOByFechaInicioFechaFin(bool CobradoPagado, DateTime fechaInicio, DateTime fechaFin, DateTime FechaInicioPrevision)
        {
            // Pendiente is Importe minus the sum of the linked cartera_pagos, using 0 when there
            // are none: 100 with payments of 60 and 40 gives 0 and is dropped unless CobradoPagado
            // (@p2) is true. Fecha_prevision is never earlier than FechaInicioPrevision.
            return db.Consulta<VencimientoDTO>("SELECT v.*, GREATEST(v.`Fecha`, @p3) AS `Fecha_prevision`, v.`Importe` - COALESCE(SUM(p.`Importe`), 0) AS `Pendiente` FROM `cartera_vencimientos` v LEFT JOIN `cartera_pagos` p "
                + "ON p.`Fk_cartera_vencimientos` = v.`Id` WHERE v.`Fecha` BETWEEN @p0 AND @p1 GROUP BY v.`Id` HAVING @p2 OR `Pendiente` <> 0 ORDER BY `Fecha_prevision`",
                fechaInicio, fechaFin, CobradoPagado, FechaInicioPrevision);
        }
    }
}

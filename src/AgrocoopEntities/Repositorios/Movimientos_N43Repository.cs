/*
 * Lists a bank's statement movements that have no journal entry yet, and links one movement to its
 * entry, saving entry, payment and movement together.
 */
using System;
using System.Collections.Generic;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Movimientos_N43Repository : Repositorio<Movimientos_N43>
    {
        public Movimientos_N43Repository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Los movimientos sin asiento; automáticos, los de un concepto del banco con relación.
        /// </summary>
        public List<V_MovimientosN43Descripciones> GetByEntidad(string entidad, bool isAutomatic)
        {
            return db.Consulta<V_MovimientosN43Descripciones>("SELECT * FROM `V_MovimientosN43Descripciones` WHERE `Fk_entidad` = @p0 AND `Fk_asientos_cabecera` IS NULL AND (NOT @p1 OR `Fk_concepto` IS NOT NULL) ORDER BY `Fecha`",
                entidad, isAutomatic);
        }

        public ClsEstado<Movimientos_N43> UpdateMovimientoVencimientos(Movimientos_N43 n43, cartera_pagos pago, Asientos_cabecera asiento)
        {
            n43.Fk_asientos_cabecera = asiento.Id;
            // Setting the entry Id alone may leave the tracker Unchanged, so it is marked Modified
            // for the save to write it; Added or Deleted states are kept as they are.
            if (n43.ChangeTracker.State == ObjectState.Unchanged)
            {
                n43.ChangeTracker.State = ObjectState.Modified;
            }
            return GuardaTodo(new Entidad[] { asiento, pago, n43 }, n43);
        }
    }
}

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

        public List<V_MovimientosN43Descripciones> GetByEntidad(string entidad, bool isAutomatic)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Movimientos_N43> UpdateMovimientoVencimientos(Movimientos_N43 n43, cartera_pagos p, Asientos_cabecera c)
        {
            throw new NotImplementedException();
        }
    }
}

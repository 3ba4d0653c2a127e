using System;
using System.Collections.Generic;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Asientos_lineaRepository : Repositorio<Asientos_linea>
    {
        public Asientos_lineaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Asientos_linea Asientos_Linea_GetByIdIncludesTotal(Guid id)
        {
            throw new NotImplementedException();
        }

        public List<LineaBalance> Asientos_Lineas_GetBalance(DateTime fechaInicioDetalle, DateTime fechaFinDetalle, DateTime fechaInicioAcumulado, DateTime fechaFinAcumulado)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Asientos_linea> Asientos_linea_Update_Contrapartida(Asientos_linea Entitat, Asientos_linea Contrapartida)
        {
            throw new NotImplementedException();
        }

        public string GetValoresAsientos(string sqlOperacion, char tipo, DateTime fechaInicio, DateTime fechaFin, short? codigoAsiento)
        {
            throw new NotImplementedException();
        }

        public List<V_AsientosCabecera> V_AsientosCabecera_GetByCuenta(out decimal saldoAnterior, out decimal saldoActual, string codigoCuenta, DateTime desde, DateTime hasta)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Pagos_cuentaRepository : Repositorio<Pagos_cuenta>
    {
        public Pagos_cuentaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet Facturas_venta_GetDatasetPagosCuenta(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Pagos_cuenta> Pagos_cuenta_UpdateAll(List<Pagos_cuenta> listPagos, List<cartera_vencimientos> listaVencimientos)
        {
            return GuardaTodo(listPagos.Concat<Entidad>(listaVencimientos ?? new List<cartera_vencimientos>()), listPagos.FirstOrDefault());
        }
    }
}

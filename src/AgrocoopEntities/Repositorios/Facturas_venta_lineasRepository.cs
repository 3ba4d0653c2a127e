using System;
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Facturas_venta_lineasRepository : Repositorio<Facturas_venta_lineas>
    {
        public Facturas_venta_lineasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Dictionary<string, decimal?> Facturas_venta_GetArticulosEstadisticaByCliente(string cliente)
        {
            throw new NotImplementedException();
        }

        public List<Facturas_venta_lineas> Facturas_venta_lineas_GetByFactura(string Serie, long Numero)
        {
            throw new NotImplementedException();
        }
    }
}

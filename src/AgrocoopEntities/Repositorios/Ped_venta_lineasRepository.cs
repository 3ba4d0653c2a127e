/*
 * Reads sales order lines either singly by series, number and line, or all lines of one order.
 */
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Ped_venta_lineasRepository : Repositorio<Ped_venta_lineas>
    {
        public Ped_venta_lineasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Ped_venta_lineas Ped_venta_linea_GetBySerieNumeroLinea(string serie, long numero, short linea)
        {
            // Returns the single line identified by series, number and line.
            return GetBySerieNumeroLinea(serie, numero, linea);
        }

        public List<Ped_venta_lineas> Ped_venta_lineas_GetBySerieNumero(string Serie, long Numero)
        {
            // Returns every line of the order.
            return GetBySerieNumero(Serie, Numero);
        }
    }
}

/*
 * Reads purchase order lines either singly by series, number and line, or all lines of one order.
 */
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Ped_compra_lineasRepository : Repositorio<Ped_compra_lineas>
    {
        public Ped_compra_lineasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Ped_compra_lineas Ped_compra_linea_GetBySerieNumeroLinea(string serie, long numero, short linea)
        {
            // Returns the single line identified by series, number and line.
            return GetBySerieNumeroLinea(serie, numero, linea);
        }

        public List<Ped_compra_lineas> Ped_compra_lineas_GetBySerieNumero(string Serie, long Numero)
        {
            // Returns every line of the order.
            return GetBySerieNumero(Serie, Numero);
        }
    }
}

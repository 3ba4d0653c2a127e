/*
 * Finds purchase invoice lines, either one by series, number and line number, or all of an invoice
 * by series and number, through the inherited key lookups.
 */
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Fac_compra_lineasRepository : Repositorio<Fac_compra_lineas>
    {
        public Fac_compra_lineasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Fac_compra_lineas Fac_compra_linea_GetBySerieNumeroLinea(string serie, long numero, short linea)
        {
            return GetBySerieNumeroLinea(serie, numero, linea);
        }

        public List<Fac_compra_lineas> Fac_compra_lineas_GetByFactura(string Serie, long Numero)
        {
            return GetBySerieNumero(Serie, Numero);
        }
    }
}

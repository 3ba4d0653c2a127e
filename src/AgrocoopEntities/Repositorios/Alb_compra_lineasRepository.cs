/*
 * Thin wrappers that fetch purchase delivery note lines by series, number and line number.
 */
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Alb_compra_lineasRepository : Repositorio<Alb_compra_lineas>
    {
        public Alb_compra_lineasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Alb_compra_lineas Alb_compra_linea_GetBySerieNumeroLinea(string serie, long numero, short linea)
        {
            return GetBySerieNumeroLinea(serie, numero, linea);
        }

        public List<Alb_compra_lineas> Alb_compra_lineas_GetBySerieNumero(string Serie, long Numero)
        {
            // The result is ordered by Linea.
            return GetBySerieNumero(Serie, Numero);
        }
    }
}

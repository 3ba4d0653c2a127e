/*
 * Thin wrappers that fetch sales delivery note lines by key or by document, and list them for one
 * condition as document "Alb_venta".
 */
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Alb_venta_lineasRepository : Repositorio<Alb_venta_lineas>
    {
        public Alb_venta_lineasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Alb_venta_lineas Alb_venta_linea_GetBySerieNumeroLinea(string serie, long numero, short linea)
        {
            return GetBySerieNumeroLinea(serie, numero, linea);
        }

        public List<Alb_venta_lineas> Alb_venta_lineas_GetBySerieNumero(string Serie, long Numero)
        {
            // Ordered by Linea.
            return GetBySerieNumero(Serie, Numero);
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            // The single condition is wrapped in an array, and the lines are listed without sums.
            return ListadoLineas("AlbarVentaLineas", "Alb_venta", new[] { condicion });
        }
    }
}

/*
 * Builds the report DataSets for fixed assets (Activo) on top of the base Listado. In every report
 * the caller's single ActivosCondicion is wrapped in a one-element array before it reaches
 * Listado. The SQL joins each asset to its project or to its amortization rows.
 */
using System;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ActivoRepository : Repositorio<Activo>
    {
        public ActivoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Los activos con el nombre de su proyecto.
        /// </summary>
        public const string Fichas = "SELECT a.*, p.`Descripcion` AS `Proyecto` FROM `Activo` a LEFT JOIN `Proyecto` p ON p.`Codigo` = a.`Fk_proyecto`";

        public Activo GetByIdIncludeDefault(string codigo)
        {
            return GetByIdIncludes(codigo);
        }

        /// <summary>
        /// Las amortizaciones de cada activo, con lo que vale tras cada una.
        /// </summary>
        public DataSet GetDataSetExtracto(ActivosCondicion condiciones)
        {
            // Valor_neto is a running total: the asset's Importe minus all amortizations up to and
            // including this one, in date order, with Id breaking ties on the same date. For
            // example, an asset of 1000 with amortizations of 100 and then 150 gives 900 and then
            // 750.
            return Listado("ActivoExtractoFicha", "SELECT a.`Codigo`, a.`Descripcion`, m.`Fecha`, m.`Importe`, a.`Importe` - SUM(m.`Importe`) OVER (PARTITION BY a.`Codigo` ORDER BY m.`Fecha`, m.`Id`) AS `Valor_neto` "
                + "FROM `Activo` a JOIN `Activos_amortizaciones` m ON m.`Fk_activo` = a.`Codigo`", new[] { condiciones });
        }

        public DataSet GetDataSetFichaActivos(ActivosCondicion condiciones)
        {
            return Listado("ActivoFichaActivos", Fichas, new[] { condiciones });
        }

        public DataSet GetDataSetInventario(ActivosCondicion condiciones)
        {
            // The LEFT JOIN keeps assets that have no amortizations; IFNULL turns their sum into
            // 0, so Amortizado is 0 and Valor_neto equals Importe.
            return Listado("ActivoInventario", "SELECT a.*, IFNULL(SUM(m.`Importe`), 0) AS `Amortizado`, a.`Importe` - IFNULL(SUM(m.`Importe`), 0) AS `Valor_neto` "
                + "FROM `Activo` a LEFT JOIN `Activos_amortizaciones` m ON m.`Fk_activo` = a.`Codigo` GROUP BY a.`Codigo`", new[] { condiciones });
        }
    }
}

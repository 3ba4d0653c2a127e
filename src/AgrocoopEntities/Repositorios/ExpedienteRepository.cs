/*
 * Builds expediente report data sets: a general listing from the `Expediente` table and, for
 * chosen expedientes, the movements of their article lots with running stock and alcohol.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ExpedienteRepository : Repositorio
    {
        public ExpedienteRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetListadoExpedientes(List<ExpedientesCondicion> condiciones)
        {
            return Listado("ListadoExpedientes", ConNombres("`Expediente`"), condiciones);
        }

        /// <summary>
        /// Los movimientos de los lotes de los expedientes, con las existencias tras cada uno y su alcohol; las entradas, el embotellado o las salidas según el listado.
        /// </summary>
        public DataSet GetDataSetListadoExpedientesByIds(List<Guid> idExpedientes, ListadosEnum tipo)
        {
            // The listing type picks the single condition. The embotellado listing filters
            // SerieTipoDoc = "OP", the two entry listings filter E_S_N = "E", and the fiscal-book
            // exits listing filters E_S_N = "S"; any other type gets a null Campo.
            var entradas = tipo == ListadosEnum.ListadoExpedienteXInformeEntrada || tipo == ListadosEnum.ListadoLibroFiscalEntradas;
            var condicion = tipo == ListadosEnum.ListadoExpedienteXInformeEmbotellado ? new Condicion { Campo = "SerieTipoDoc", Valor = "OP" }
                : new Condicion { Campo = entradas || tipo == ListadosEnum.ListadoLibroFiscalSalidas ? "E_S_N" : null, Valor = entradas ? "E" : "S" };
            // Movements are joined to expedientes on article and lot. Alcohol is Cantidad × Grado
            // / 100, so 1000 at 12 gives 120. Existencias is a running sum per expediente, ordered
            // by Fecha_hora then Id, that adds E movements and subtracts the rest: 1000 in
            // followed by 300 out gives 1000, then 700. The ids fill the IN list from Entities.In
            // as parameters, and the report name is the enum name.
            return Listado(tipo.ToString(), "SELECT m.*, e.`Id` AS `Expediente`, m.`Cantidad` * e.`Grado` / 100 AS `Alcohol`, SUM(IF(m.`E_S_N` = 'E', m.`Cantidad`, -m.`Cantidad`)) "
                + "OVER (PARTITION BY e.`Id` ORDER BY m.`Fecha_hora`, m.`Id`) AS `Existencias` FROM `V_Movimientos` m JOIN (SELECT * FROM `Expediente` WHERE " + Entities.In("Id", idExpedientes.Count)
                + ") e ON (e.`Fk_articulo`, e.`Lote`) = (m.`Articulo`, m.`Lote`)", new[] { condicion }, idExpedientes.Cast<object>().ToArray());
        }
    }
}

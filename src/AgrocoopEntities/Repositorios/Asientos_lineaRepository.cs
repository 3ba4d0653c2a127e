/*
 * Reads accounting entry lines: it fetches one line through its header, builds a per-account
 * balance over two date ranges, sums debit, credit or balance for a filter, and lists one
 * account's lines with their opening and closing balances. All totals come from the
 * `V_AsientosCabecera` view. The SQL balances use the Saldo constant, and the closing balance
 * computed in C# uses the same debit minus credit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Asientos_lineaRepository : Repositorio<Asientos_linea>
    {
        /// <summary>
        /// Debit minus credit, inserted into SQL text, so it must stay a valid column expression.
        /// </summary>
        private const string Saldo = "`Debe` - `Haber`";

        public Asientos_lineaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Asientos_linea Asientos_Linea_GetByIdIncludesTotal(Guid id)
        {
            // Loads the line to get its header key, then loads that header with includes through
            // an Asientos_cabeceraRepository that shares this context. It returns the header's
            // copy of the line, or null if either lookup finds nothing. Single throws unless the
            // id appears exactly once among the header's lines.
            return new Asientos_cabeceraRepository(db, Variables).GetByIdIncludes(GetById(id)?.Fk_asientos_cabecera)?.Asientos_linea.Single(l => l.Id == id);
        }

        public List<LineaBalance> Asientos_Lineas_GetBalance(DateTime fechaInicioDetalle, DateTime fechaFinDetalle, DateTime fechaInicioAcumulado, DateTime fechaFinAcumulado)
        {
            // {0} and {1} are the detail and accumulated date tests, and {2} is the balance. A row
            // counts in Debe, Haber and Saldo only inside the detail range, and in Saldo_acumulado
            // only inside the accumulated range; rows in neither range are dropped. Example: a
            // line with Debe 100 and Haber 30 that falls in both ranges gives 100, 30, 70 and 70.
            return db.Consulta<LineaBalance>(string.Format("SELECT `Fk_asientos_cuentas_contables` AS `Cuenta`, SUM(IF({0}, `Debe`, 0)) AS `Debe`, SUM(IF({0}, `Haber`, 0)) AS `Haber`, SUM(IF({0}, {2}, 0)) AS `Saldo`, "
                + "SUM(IF({1}, {2}, 0)) AS `Saldo_acumulado` FROM `V_AsientosCabecera` WHERE {0} OR {1} GROUP BY 1 ORDER BY 1", "`Fecha` BETWEEN @p0 AND @p1", "`Fecha` BETWEEN @p2 AND @p3", Saldo),
                fechaInicioDetalle, fechaFinDetalle, fechaInicioAcumulado, fechaFinAcumulado);
        }

        public ClsEstado<Asientos_linea> Asientos_linea_Update_Contrapartida(Asientos_linea Entitat, Asientos_linea Contrapartida)
        {
            // Saves the line and its counterpart in one GuardaTodo call; Entitat's type sets the
            // type of the returned state.
            return GuardaTodo(new[] { Entitat, Contrapartida }, Entitat);
        }

        /// <summary>
        /// El debe (tipo D), haber (H) o saldo de las líneas que cumplen sqlOperacion, en las fechas y el reparto.
        /// </summary>
        public string GetValoresAsientos(string sqlOperacion, char tipo, DateTime fechaInicio, DateTime fechaFin, short? codigoReparto)
        {
            // Any tipo other than 'D' or 'H' sums the balance. A null codigoReparto matches every
            // line, and the invariant culture makes the decimal separator a dot.
            return Convert.ToString(Suma(tipo == 'D' ? "`Debe`" : tipo == 'H' ? "`Haber`" : Saldo,
                Entities.Where(sqlOperacion, "`Fecha` BETWEEN @p0 AND @p1 AND (@p2 IS NULL OR `Fk_asientos_codigos_reparto` = @p2)"), fechaInicio, fechaFin, codigoReparto), CultureInfo.InvariantCulture);
        }

        public List<V_AsientosCabecera> V_AsientosCabecera_GetByCuenta(out decimal saldoAnterior, out decimal saldoActual, string codigoCuenta, DateTime desde, DateTime hasta)
        {
            // The opening balance is everything on the account strictly before desde.
            saldoAnterior = Suma(Saldo, "`Fk_asientos_cuentas_contables` = @p0 AND `Fecha` < @p1", codigoCuenta, desde);
            var lineas = db.Consulta<V_AsientosCabecera>("SELECT * FROM `V_AsientosCabecera` WHERE `Fk_asientos_cuentas_contables` = @p0 AND `Fecha` BETWEEN @p1 AND @p2 ORDER BY `Fecha`, `Numero`", codigoCuenta, desde, hasta);
            saldoActual = saldoAnterior + lineas.Sum(l => l.Debe - l.Haber);
            return lineas;
        }

        private decimal Suma(string valor, string sqlWhere, params object[] valores)
        {
            // COALESCE turns a sum over no rows into 0 instead of NULL.
            return Convert.ToDecimal(db.Escalar(string.Format("SELECT COALESCE(SUM({0}), 0) FROM `V_AsientosCabecera` WHERE {1}", valor, sqlWhere), valores));
        }
    }
}

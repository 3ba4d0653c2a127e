/*
 * Exercises the accounting calls of a client obtained from the shared Servicio fixture. Each test
 * seeds rows with raw SQL or saves entities through the client, then checks the figures the
 * service derives from them: account balances, what is still pending on maturities, bank statement
 * movements before and after reconciliation, and integration entries. Seeded SQL uses positional
 * VALUES, so it depends on the column order of each table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgrocoopEntities;
using Globales;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Asientos, vencimientos, extractos del banco, integración contable.
    /// </summary>
    [Collection("Servicio")]
    public class ContabilidadTests
    {
        /// <summary>
        /// The date of the second seeded entry and of the first maturity; most calls use it as both
        /// ends of their range.
        /// </summary>
        private static readonly DateTime Dia = new DateTime(2024, 3, 10);

        private readonly Servicio servicio;

        public ContabilidadTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        [Fact]
        public void LosAsientosDanSaldosYBalance()
        {
            var c = servicio.Empresa();
            // Creates entry 1 dated 9 February and entry 2 dated 10 March. For each header it adds
            // a line on account 572 debiting Numero * 20 and a line on 430 crediting the same
            // amount, so entry 1 moves 20 and entry 2 moves 40.
            c.EjecutarSql("INSERT INTO `Asientos_cabecera` VALUES (UUID(), 2024, 1, '2024-02-09'), (UUID(), 2024, 2, '2024-03-10'); INSERT INTO `Asientos_linea` SELECT UUID(), `Id`, 572, `Numero` * 20, 0, 1 FROM `Asientos_cabecera` "
                + "UNION ALL SELECT UUID(), `Id`, 430, 0, `Numero` * 20, NULL FROM `Asientos_cabecera`");
            decimal antes, ahora;
            // Only entry 2 falls in the 10 March range, hence Single(). For account 430, antes is
            // expected to be -20 (entry 1's credit) and ahora -60 (-20 - 40).
            var l = c.Asientos_Linea_GetByIdIncludesTotal(c.V_AsientosCabecera_GetByCuenta(out antes, out ahora, "430", Dia, Dia).Single().Id);
            var contrapartida = l.Asientos_cabecera.Asientos_linea.Single(x => x != l);
            // The chained assignment sets both sides to 50. Marking them Modified is what makes
            // the update write them.
            l.Haber = contrapartida.Debe = 50;
            l.ChangeTracker.State = contrapartida.ChangeTracker.State = ObjectState.Modified;
            c.Asientos_linea_Update_Contrapartida(l, contrapartida);
            var b = c.Asientos_Lineas_GetBalance(Dia, Dia, Dia.AddYears(-1), Dia);
            // The expected figures trace as follows. b[1] carries the 572 side after the change,
            // with debit and balance 50. b[0] carries 430 with an accumulated -20 - 50 = -70. The
            // last value is the year's debit total, 20 + 50 = 70.
            Assert.Equal(new[] { -20, -60, 50, 50, -70, 70m }, new[] { antes, ahora, b[1].Debe, b[1].Saldo, b[0].Saldo_acumulado, decimal.Parse(c.GetValoresAsientos("1", 'D', Dia.AddYears(-1), Dia, 1)) });
            // Entry 2 is expected to exist in the portfolio, and only entry 1 to have references.
            Assert.Equal(new[] { true, true, false }, new[] { c.Asientos_cartera_ExistsNumAsiento(2024, 2), c.HasAsientoReferences(1), c.HasAsientoReferences(2) });
        }

        [Fact]
        public void LosVencimientosDicenLoPendiente()
        {
            var c = servicio.Empresa();
            // Two maturities of 100, due on 10 and 15 March. The IF pays the one on day 10 in full
            // and leaves 100 - 40 = 60 pending on the one on day 15.
            c.EjecutarSql("INSERT INTO `cartera_vencimientos` VALUES (UUID(), NULL, '2024-03-10', 100), (UUID(), NULL, '2024-03-15', 100); INSERT INTO `cartera_pagos` SELECT UUID(), `Id`, IF(DAY(`Fecha`) = 10, 100, 40) FROM `cartera_vencimientos`");
            // With the first flag true, both maturities in 10–19 March come back, which gives the
            // count of 2.
            var t = c.cartera_vencimientos_GetDTOByFechaInicioFechaFin(true, Dia, Dia.AddDays(9), Dia);
            // With the flag false, only the partly paid maturity is returned. Its Fecha_prevision
            // day is 17, the day of the last argument, and 140 is 100 + 40, the first payment of
            // each maturity.
            var p = c.cartera_vencimientos_GetDTOByFechaInicioFechaFin(false, Dia, Dia.AddDays(9), Dia.AddDays(7)).Single();
            Assert.Equal(new[] { 2, 60, 17, 140m }, new[] { t.Count, p.Pendiente, p.Fecha_prevision.Day, c.cartera_vencimientos_GetByIdListIncludes(t.Select(v => v.Id).ToList()).Sum(v => v.cartera_pagos[0].Importe) });
        }

        [Fact]
        public void UnExtractoSeImportaYConcilia()
        {
            var c = servicio.Empresa();
            // Two movements for entity "B", one with bank concept "01" and one with "99".
            var m = new[] { "01", "99" }.Select(k => new Movimientos_N43 { Id = Guid.NewGuid(), Fk_entidad = "B", Concepto_banco = k }).ToList();
            c.Control_importaciones_N43_UpdateAll(new List<Control_importaciones_N43> { new Control_importaciones_N43 { Id = Guid.NewGuid(), Movimientos_N43 = m } });
            // Maps bank concept "01" of entity B to own concept 5, so only m[0] gets Fk_concepto
            // 5.
            c.EjecutarSql("INSERT INTO `Relacion_Conceptos_propios_banco` VALUES (1, 'B', 5, '01')");
            Assert.Equal((short)5, c.Movimientos_N43_GetByEntidad("B", true).Single().Fk_concepto);
            // El movimiento tal como el servicio lo da (Unchanged) queda conciliado.
            c.UpdateMovimientoVencimientos(c.GetByIdGlobal(TipoObjeto.Movimientos_N43, new ObjGlobal(new object[] { m[0].Id })).DeSerializa<Movimientos_N43>(), new cartera_pagos { Id = Guid.NewGuid() }, new Asientos_cabecera { Id = Guid.NewGuid() });
            // Once m[0] is reconciled, only m[1] remains in the false query.
            Assert.Equal(m[1].Id, c.Movimientos_N43_GetByEntidad("B", false).Single().Id);
            // A cross join counts 1 only when each table holds exactly one row. So both the
            // payment and the header passed to the update were saved once.
            Assert.Equal(1L, c.TornaDataTableConsulta("SELECT COUNT(*) FROM `cartera_pagos`, `Asientos_cabecera`").Rows[0][0]);
        }

        [Fact]
        public void LaIntegracionNoRepiteDocumentos()
        {
            var c = servicio.Empresa();
            // An empty sql_mode lets MySQL accept rows that omit required columns. The data is one
            // purchase invoice G from person P with one line of 30.
            c.EjecutarSql("SET sql_mode = ''; INSERT INTO `Fac_compra` (`Serie`, `Fecha`, `Fk_persona`) VALUES ('G', '2024-03-10', 'P'); INSERT INTO `Fac_compra_lineas` (`Serie`, `Importe`) VALUES ('G', 30)");
            var dto = new IntegracionDatisaDTO { FechaDesde = Dia, FechaHasta = Dia, CuentaCompras = "6" };
            dto.Documentos = c.DATISA_GetDocumentosIntegrar(dto);
            var l = c.DATISA_GenerarIntegracionContable(dto).DeSerializa<List<DATISADocumentoIntegrar>>().Single();
            // The concatenation expects debit account "6" (CuentaCompras), credit account "P" (the
            // supplier) and the amount printed with eight decimals.
            Assert.Equal("6P30.00000000", l.CuentaDebe + l.CuentaHaber + l.Importe);
            // A second query for the same dates finds nothing, because the document was already
            // integrated.
            Assert.Empty(c.DATISA_GetDocumentosIntegrar(dto));
        }
    }
}

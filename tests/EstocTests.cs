/*
 * Checks stock movements, stock at a date, temporary stock, lot selection and inventory
 * adjustments. xUnit builds a new instance for each test, so the constructor seeds each test's
 * database with the same six movements (ids Id(1) to Id(6)) in warehouse A1, centre 1, and two
 * articles. The movements are: ACE lot L1 in 10 at 2 and out 4 by document A 1; ACE lot L2 in 6 at
 * 3 and out 6 by order O 1; VIN V1 in 5 at 1; and V2 in 3 produced by the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Compras de aceite (L1, L2) y vino (V1), una venta de L1 y una orden que gasta L2 en el vino V2.
    /// </summary>
    [Collection("Servicio")]
    public class EstocTests
    {
        private readonly IAgrocoopService c;
        private readonly string nombre;
        private static readonly DateTime Enero = new DateTime(2024, 1, 31);

        public EstocTests(Servicio servicio)
        {
            c = servicio.Empresa(out nombre);
            // The format opens the quote before {1}, so each string starts with the E_S_N value
            // and closes it itself. The first row becomes (Id(1), 'E', '2024-01-10', 'C', 1,
            // 'ACE', 'L1', 10, 2, 'D', 'A1', 1).
            var filas = new[] { "E', '2024-01-10', 'C', 1, 'ACE', 'L1', 10, 2", "E', '2024-01-12', 'C', 2, 'ACE', 'L2', 6, 3", "S', '2024-01-15', 'A', 1, 'ACE', 'L1', 4, 0",
                "E', '2024-01-11', 'C', 1, 'VIN', 'V1', 5, 1", "S', '2024-01-20', 'O', 1, 'ACE', 'L2', 6, 0", "E', '2024-01-20', 'O', 1, 'VIN', 'V2', 3, 0" };
            c.EjecutarSql("INSERT INTO Movimiento (Id, E_S_N, Fecha_hora, Tipo_movimiento, Numero, Articulo, Lote, Cantidad, Precio, SerieTipoDoc, Almacen, Fk_centro) VALUES "
                + string.Join(", ", filas.Select((f, i) => string.Format("('{0}', '{1}, 'D', 'A1', 1)", Id(i + 1), f))));
            c.EjecutarSql("INSERT INTO Articulo (Codigo, Fk_grupo_articulo) VALUES ('ACE', 1), ('VIN', 2)");
        }

        /// <summary>
        /// A Guid whose first field is i and whose other fields are zero, so the ids are
        /// predictable and can be compared in the asserts.
        /// </summary>
        private static Guid Id(int i)
        {
            return new Guid(i, 0, 0, new byte[8]);
        }

        [Fact]
        public void LosMovimientosDanSuHistoriaYElEstoc()
        {
            // V2 (Id 6) traces back through the exit of L2 (Id 5) to its purchase (Id 2), and
            // top-down reverses that chain.
            Assert.Equal(new[] { Id(6), Id(5), Id(2) }, c.V_Movimientos_GetIteracionBottomUpById(Id(6), 5).Select(m => m.Id));
            Assert.Equal(new[] { Id(2), Id(5), Id(6) }, c.V_Movimientos_GetIteracionTopDownById(Id(2), 5).Select(m => m.Id));
            // L1 stands at 10 after the purchase and at 10 - 4 = 6 after the exit.
            Assert.Equal(new[] { 10m, 6m }, c.Movimientos_GetMovimientosArticuloLoteFecha(1, "A1", "L1", "ACE", Enero).Select(e => e.Existencias));
            var pmp = c.V_movimientos_GetEstocPmpAFecha(Enero);
            // The lots with stock at month end are L1 (6 units, bought at 2), V1 (5, at 1) and V2
            // (3, at 0). L2 ends at 0.
            Assert.Equal(new decimal?[] { 2, 1, 0 }, pmp.Select(e => e.Precio));
            Assert.True(c.V_movimientos_CierreMovimientos(Enero, pmp).Estado);
            // ACE holds 6 (from L1). VIN holds 5 + 3 = 8.
            Assert.Equal(new[] { 6m, 8m }, c.Movimientos_GetExistenciasArticuloFecha(Enero).Select(e => e.Cantidad));
        }

        [Fact]
        public void NoValidaUnDocumentoQuePideMasDeLoQueHay()
        {
            Assert.Equal(new[] { "L1" }, c.EstocAFecha(1, "A1", null, null, Enero, false, null, new List<int> { 1 }).Select(e => e.Lote));
            Assert.Equal(2, c.EstocAFecha(null, null, "ACE", null, Enero, true, new DateTime(2024, 1, 20)).Count);
            // On 12 January neither exit has happened, so L1 has 10 and L2 has 6.
            Assert.Equal(new[] { 10m, 6m }, c.EstocAFecha(null, null, "ACE", null, new DateTime(2024, 1, 12)).Select(e => e.Cantidad));

            // Asks for 7 units of L1, where 6 remain.
            var pide = new List<ArticuloLoteCantidadDTO> { new ArticuloLoteCantidadDTO { Articulo = "ACE", Almacen = "A1", Lote = "L1", Cantidad = 7 } };
            // The expected results fit the 4 units taken by A 1 counting as available when A-1
            // itself is validated (6 + 4 = 10). For A-2 only 6 remain, which produces the shortage
            // message.
            Assert.True(c.ValidaEstocCualquierDocumento("A-1", null, Enero, pide).Estado);
            Assert.Equal("Falta estoc: ACE L1", c.ValidaEstocCualquierDocumento("A-2", null, Enero, pide).Mensaje);
        }

        [Fact]
        public void ElEstocTemporalCuenta()
        {
            var temporal = new Movimientos_temporales { E_S_N = "S", Articulo = "ACE", Almacen = "A1", Lote = "L1", Cantidad = 8, Fk_centro = 1 };
            c.RefrescaEstocTemporal("FV", "ana", new List<Movimientos_temporales> { temporal });
            // A temporary exit of 8 from the 6 units in L1 leaves -2.
            Assert.Equal(-2m, c.GetDatasetConsultaValidaEstoc(TipoSerie.FV, false, "ana", null, null, null, 1, true, null).Tables[0].Rows[0]["Cantidad"]);
            Assert.True(c.Movimientos_temporales_DeleteAllByTipus("FV", "ana"));
            Assert.Equal(6m, c.GetDatasetConsultaValidaEstoc(TipoSerie.FV, true, "ana", null, "ACE", null, 1, false, null).Tables[0].Rows[0]["Cantidad"]);

            var local = new AgrocoopService();
            local.SetServer(Servicio.Servidor);
            local.SetDatabase(nombre);
            var lote = new Alb_venta_lineas_lotes { Id = Guid.NewGuid(), Almacen = "A1", Lote = "L1", Cantidad = 4 };
            var linea = new Alb_venta_lineas { Fk_articulo = "ACE", Alb_venta = new Alb_venta { Fk_centro = 1 }, Alb_venta_lineas_lotes = new List<Alb_venta_lineas_lotes> { lote } };
            // The local service records a temporary use of 4 units of L1, so the later query
            // expects 6 - 4 = 2. An unknown type such as "XX" is expected to fail.
            Assert.True(local.RefrescaEstocTemporal("AV", "ana", Enero, new ObjGlobal(new List<Alb_venta_lineas> { linea })).Estado);
            Assert.False(local.RefrescaEstocTemporal("XX", "ana", Enero, new ObjGlobal(new List<Alb_venta_lineas>())).Estado);
            Assert.Equal(2m, c.GetDatasetConsultaValidaEstoc(TipoSerie.AV, true, "ana", null, "ACE", null, 1, false, null).Tables[0].Rows[0]["Cantidad"]);
        }

        [Fact]
        public void SirvenLosLotesMasAntiguos()
        {
            // FIFO takes all 5 units of the older lot V1, then 2 of V2.
            var lotes = c.BuscaLotes(TipoSerie.AV, "ana", BuscarLotesEnum.Fifo, new LineaLoteGenerica { Articulo = "VIN", Cantidad = 7 }).Tag;
            Assert.Equal(new[] { "V1 5", "V2 2" }, lotes.Select(l => l.Lote + " " + l.Cantidad.ToString("0")));
            // Only 10 units of ACE count for document A 1: L1's 6 plus its own 4. The 15 asked for
            // is not covered, so Estado is false.
            var funcion = c.BuscaLotesFuncion(new SerieNumero { Serie = "A", Numero = 1 }, null, Enero, "ana", BuscarLotesEnum.Lifo, new LineaLoteGenerica { Articulo = "ACE", Cantidad = 15 });
            Assert.Equal(10m, funcion.DeSerializa<List<LineaLoteGenerica>>().Single().Cantidad);
            Assert.False(funcion.Estado);
        }

        [Fact]
        public void ElAjusteLlevaElEstocALoContado()
        {
            var lista = new List<InventarioStock> { new InventarioStock { Articulo = "ACE", Almacen = "A1", Lote = "L1" } };
            // On 14 January, before the exit of 4, L1 holds 10.
            c.Inventario_GetCantidadTeorica(new DateTime(2024, 1, 14), ref lista);
            Assert.Equal(10m, lista[0].Cantidad_teorica);

            var contado = c.TornaDataTableConsulta("SELECT 'ACE' AS Articulo, 'A1' AS Almacen, 'L1' AS Lote, 5 AS Cantidad UNION SELECT 'VIN', 'A1', 'V2', 3");
            // The count puts L1 at 5 against 6 in stock, which gives a single exit. V2 already
            // matches its count of 3.
            Assert.Equal("S", c.GeneraAjusteInventarioConEstocCDAgrocoop(1, "INV", contado, Enero).DeSerializa<List<Movimiento>>().Single().E_S_N);
            Assert.Equal(5m, c.EstocAFecha(1, null, null, "L1", Enero).Single().Cantidad);
            // After that adjustment both counted lots match, and the other variant is expected to
            // generate no movements.
            Assert.Empty(c.GeneraAjusteInventarioConEstocCDUnio(1, "INV", contado, Enero).DeSerializa<List<Movimiento>>());
        }
    }
}

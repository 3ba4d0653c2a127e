using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Jobs 25-29: movimientos, estoc a una fecha, estoc temporal, lotes, inventarios y almacenes.
    /// </summary>
    [Collection("Servicio")]
    public class EstocTests
    {
        private readonly Servicio servicio;

        public EstocTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        private static readonly DateTime Enero = new DateTime(2024, 1, 31);

        private static Guid Id(int i)
        {
            return new Guid(i, 0, 0, new byte[8]);
        }

        /// <summary>
        /// Compras de aceite (L1, L2) y vino (V1), una venta de L1 y una orden que hace el vino V2 con aceite L2.
        /// </summary>
        private IAgrocoopService Empresa(out string nombre)
        {
            var c = servicio.Empresa(out nombre);
            var filas = new[] { "'E', '2024-01-10', 'AC', 'C', 1, 1, 'ACE', 'L1', 10, 2", "'E', '2024-01-12', 'AC', 'C', 2, 1, 'ACE', 'L2', 6, 3",
                "'S', '2024-01-15', 'AV', 'A', 1, 1, 'ACE', 'L1', 4, NULL", "'E', '2024-01-11', 'AC', 'C', 1, 2, 'VIN', 'V1', 5, 1",
                "'S', '2024-01-20', 'OP', 'O', 1, 1, 'ACE', 'L2', 2, NULL", "'E', '2024-01-20', 'OP', 'O', 1, 2, 'VIN', 'V2', 3, NULL" };
            c.EjecutarSql("INSERT INTO `Movimiento` (`Id`, `E_S_N`, `Fecha_hora`, `SerieTipoDoc`, `Tipo_movimiento`, `Numero`, `Linea`, `Articulo`, `Lote`, `Cantidad`, `Precio`, `Almacen`, `Fk_centro`, `Aux_codigo`) VALUES "
                + string.Join(", ", filas.Select((f, i) => string.Format("('{0}', {1}, 'A1', 1, 'X{2}')", Id(i + 1), f, i + 1))));
            c.EjecutarSql("INSERT INTO `Articulo` (`Codigo`, `Descripcion`, `Fk_grupo_articulo`) VALUES ('ACE', 'Aceite', 1), ('VIN', 'Vino', 2)");
            return c;
        }

        [Fact]
        public void LosMovimientosDanSuHistoriaYLasExistencias()
        {
            string nombre;
            var c = Empresa(out nombre);
            Assert.Equal(new[] { "ACE", "VIN" }, c.Movimientos_GetByTipoMovimientoNumero("C", 1).Select(m => m.Articulo));
            Assert.Equal(3, c.Movimientos_GetNumeroLineaLibre("C"));
            Assert.Equal(Id(2), c.Movimientos_GetByAuxCodigo("X2").Id);
            Assert.Equal("Aceite", c.V_Movimientos_GetByLote("L2")[1].Articulo_descripcion);
            Assert.Equal(new[] { Id(6), Id(5), Id(2) }, c.V_Movimientos_GetIteracionBottomUpById(Id(6), 5).Select(m => m.Id));
            Assert.Equal(new[] { Id(2), Id(5), Id(6) }, c.V_Movimientos_GetIteracionTopDownById(Id(2), 5).Select(m => m.Id));
            Assert.Equal(new[] { 10m, 8m }, c.Movimientos_GetExistenciasArticuloFecha(Enero).OrderBy(e => e.Articulo).Select(e => e.Cantidad));
            Assert.Equal(new[] { 10m, 6m }, c.Movimientos_GetListExistenciasArticuloFechaLote("ACE", new DateTime(2024, 1, 12), 1).Select(e => e.Cantidad));
            Assert.Equal(new[] { 10m, 6m }, c.Movimientos_GetMovimientosArticuloLoteFecha(1, "A1", "L1", "ACE", Enero).Select(e => e.Existencias));

            var pmp = c.V_movimientos_GetEstocPmpAFecha(Enero);
            Assert.Equal(3m, pmp.Single(e => e.Lote == "L2").Precio);
            Assert.True(c.V_movimientos_CierreMovimientos(Enero, pmp).Estado);
            Assert.Equal(4, c.TornaDataTableConsulta("SELECT * FROM `Movimiento`").Rows.Count);
            Assert.Equal(new[] { 6m, 4m, 5m, 3m }, c.EstocAFecha(null, null, null, null, Enero).OrderBy(e => e.Lote).Select(e => e.Cantidad));
            c.Movimientos_DeleteByTipoMovimientoSerieNumero("CI", "CI", 2024);
            Assert.Empty(c.Movimientos_GetExistenciasArticuloFecha(Enero));
        }

        [Fact]
        public void ElEstocAFechaFiltraYValidaLoQuePideUnDocumento()
        {
            string nombre;
            var c = Empresa(out nombre);
            Assert.Equal(new[] { "L1", "L2" }, c.EstocAFecha(1, "A1", null, null, Enero, false, null, new List<int> { 1 }).Select(e => e.Lote));
            Assert.Equal(new[] { "V1" }, c.EstocAFecha(null, null, "VIN", null, new DateTime(2024, 1, 12)).Select(e => e.Lote));
            c.EjecutarSql("UPDATE `Movimiento` SET `Cantidad` = 10 WHERE `Id` = '" + Id(3) + "'");
            Assert.Empty(c.EstocAFecha(null, null, null, "L1", Enero, true, new DateTime(2024, 1, 16)));
            Assert.Single(c.EstocAFecha(null, null, null, "L1", Enero, true, new DateTime(2024, 1, 15)));

            var pide = new List<ArticuloLoteCantidadDTO> { new ArticuloLoteCantidadDTO { Articulo = "ACE", Almacen = "A1", Lote = "L1", Cantidad = 5 } };
            var valida = c.ValidaEstocCualquierDocumento("A-1", new List<SerieNumero>(), Enero, pide);
            Assert.True(valida.Estado, valida.Mensaje);
            pide.Add(new ArticuloLoteCantidadDTO { Articulo = "ACE", Almacen = "A1", Lote = "L1", Cantidad = 6 });
            valida = c.ValidaEstocCualquierDocumento("A-1", new List<SerieNumero>(), Enero, pide);
            Assert.False(valida.Estado);
            Assert.Equal(new List<string> { "ACE L1" }, valida.DeSerializa<List<string>>());
        }

        [Fact]
        public void ElEstocTemporalDeUnDocumentoCuentaAlConsultarYValidar()
        {
            string nombre;
            var c = Empresa(out nombre);
            var temporal = new Movimientos_temporales { Id = Guid.NewGuid(), E_S_N = "S", Fecha_hora = Enero, Articulo = "ACE", Almacen = "A1", Lote = "L1", Cantidad = 8, Fk_centro = 1 };
            Assert.True(c.RefrescaEstocTemporal("AV", "ana", new List<Movimientos_temporales> { temporal }).Estado);
            var negativo = c.GetDatasetConsultaValidaEstoc(TipoSerie.AV, false, "ana", null, "ACE", null, 1, true, null).Tables[0];
            Assert.Equal(-2m, negativo.Rows.Cast<DataRow>().Single()["Cantidad"]);
            Assert.Empty(c.GetDatasetConsultaValidaEstoc(TipoSerie.FV, false, "ana", null, null, null, null, true, null).Tables[0].Rows);
            Assert.True(c.Movimientos_temporales_DeleteAllByTipus("AV", "ana"));
            Assert.Equal(10m, c.GetDatasetConsultaValidaEstoc(TipoSerie.AV, true, "ana", null, "ACE", null, 1, false, null).Tables[0].Rows[0]["Cantidad"]);

            // Las líneas de un albarán, por el RefrescaEstocTemporal que no es operación del contrato (en este proceso, fuera de su transacción).
            var enProceso = new AgrocoopService();
            enProceso.SetServer(Servicio.Servidor);
            enProceso.SetDatabase(nombre);
            var linea = new Alb_venta_lineas { Serie = "A", Numero = 2, Linea = 1, Fk_articulo = "VIN", Alb_venta = new Alb_venta { Fk_centro = 1 },
                Alb_venta_lineas_lotes = new List<Alb_venta_lineas_lotes> { new Alb_venta_lineas_lotes { Id = Guid.NewGuid(), Almacen = "A1", Lote = "V1", Cantidad = 5 } } };
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                Assert.True(enProceso.RefrescaEstocTemporal("AV", "ana", Enero, new ObjGlobal(new List<Alb_venta_lineas> { linea })).Estado);
            }
            Assert.Equal(new[] { "V2" }, c.GetDatasetConsultaValidaEstoc(TipoSerie.AV, true, "ana", null, "VIN", null, 1, true, null).Tables[0].Rows.Cast<DataRow>().Select(r => r["Lote"]));
        }

        [Fact]
        public void LosLotesQueSirvenUnaLineaSonLosMasAntiguos()
        {
            string nombre;
            var c = Empresa(out nombre);
            var lotes = c.BuscaLotes(TipoSerie.AV, "ana", BuscarLotesEnum.Fifo, new LineaLoteGenerica { Articulo = "ACE", Cantidad = 8 });
            Assert.True(lotes.Estado, lotes.Mensaje);
            Assert.Equal(new[] { "L1:6", "L2:2" }, lotes.Tag.Select(l => l.Lote + ":" + l.Cantidad.ToString("0")));
            var albaran = c.BuscaLotesAlbVenta(TipoSerie.AV, "ana", new Alb_venta_lineas { Id = Guid.NewGuid(), Fk_articulo = "VIN", Cantidad = 1 });
            Assert.Equal("V1", albaran.Tag.Single().Lote);
            var sinVenta = new SerieNumero { Serie = "A", Numero = 1 };
            var funcion = c.BuscaLotesFuncion(sinVenta, new List<SerieNumero>(), Enero, "ana", BuscarLotesEnum.Lifo, new LineaLoteGenerica { Articulo = "ACE", Cantidad = 15 });
            Assert.False(funcion.Estado);
            Assert.Equal(new[] { "L2", "L1" }, funcion.DeSerializa<List<LineaLoteGenerica>>().Select(l => l.Lote));
        }

        [Fact]
        public void ElInventarioDaLaCantidadTeoricaYElAjusteLlevaElEstocALoContado()
        {
            string nombre;
            var c = Empresa(out nombre);
            var inventario = new Inventario_cabecera { Id = Guid.NewGuid(), Serie = "I", Numero = 1 };
            c.UpdateObjetoGlobal(TipoObjeto.Inventario_cabecera, new ObjGlobal(inventario));
            Assert.True(c.Inventario_cabecera_ExistsSerieNumero(Guid.NewGuid(), "I", 1));
            Assert.False(c.Inventario_cabecera_ExistsSerieNumero(inventario.Id, "I", 1));
            Assert.Equal(1, c.Inventario_cabecera_GetByIdIncludesAll(inventario.Id).Numero);
            var lista = new List<InventarioStock> { new InventarioStock { Articulo = "ACE", Almacen = "A1", Lote = "L1" } };
            c.Inventario_GetCantidadTeorica(new DateTime(2024, 1, 14), ref lista);
            Assert.Equal(10m, lista[0].Cantidad_teorica);
            Assert.Equal(18m, c.Almacenes_GetCandidadesByCodigos(new List<string> { "A1" }).Sum(a => a.Cantidad));
            var diario = new ObjGlobal(new InventarioCondicion { Campo = "Fecha_hora", Operador = OperadorCondicion.MayorIgual, Valor = new DateTime(2024, 1, 15) });
            Assert.Equal(3, c.ListaVMovimientos_GetByOperacionEspecial(OperacionEspecial.ListadoDiarioInventario, diario).Count);

            var contado = new DataTable("Contado");
            contado.Columns.Add("Articulo");
            contado.Columns.Add("Almacen");
            contado.Columns.Add("Lote");
            contado.Columns.Add("Cantidad", typeof(decimal));
            contado.Rows.Add("ACE", "A1", "L1", 5m);
            contado.Rows.Add("VIN", "A1", "V2", 3m);
            var ajuste = c.GeneraAjusteInventarioConEstocCDAgrocoop(1, "INV", contado, Enero);
            Assert.Equal("S", ajuste.DeSerializa<List<Movimiento>>().Single().E_S_N);
            Assert.Equal(5m, c.EstocAFecha(1, null, null, "L1", Enero).Single().Cantidad);
            Assert.Empty(c.GeneraAjusteInventarioConEstocCDUnio(1, "INV", contado, Enero).DeSerializa<List<Movimiento>>());
        }
    }
}

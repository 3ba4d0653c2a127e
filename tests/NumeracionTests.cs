/*
 * Checks the counters the service hands out: series numbers, free codes of tables and movement
 * types, and the print date stored on a document. Each test takes its own fresh company, so every
 * counter starts from an empty state.
 */
using System;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Numeración de series, tablas y tipos de movimiento, y fechas de impresión.
    /// </summary>
    [Collection("Servicio")]
    public class NumeracionTests
    {
        private readonly Servicio servicio;

        public NumeracionTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        [Fact]
        public void CadaSerieDaSuNumeroSiguienteUnaVez()
        {
            var cliente = servicio.Empresa();

            // GetNumeroLibreSeries uses up a number on each call, and series A keeps a separate
            // counter per TipoSerie, so AV starts again at 1.
            Assert.Equal(1, cliente.GetNumeroLibreSeries("A", TipoSerie.FV));
            Assert.Equal(2, cliente.GetNumeroLibreSeries("A", TipoSerie.FV));
            Assert.Equal(1, cliente.GetNumeroLibreSeries("A", TipoSerie.AV));
            // GetUltimoContadorMasUnoSeries only reads: after two FV numbers it returns 3 twice
            // without advancing.
            Assert.Equal(3, cliente.GetUltimoContadorMasUnoSeries("A", TipoSerie.FV));
            Assert.Equal(3, cliente.GetUltimoContadorMasUnoSeries("A", TipoSerie.FV));
            // Setting the last number to 10 makes the next free number 11.
            cliente.Series_ActualizaUltimoNumero(TipoSerie.FV, "A", 10);
            Assert.Equal(11, cliente.GetNumeroLibreSeries("A", TipoSerie.FV));
        }

        [Fact]
        public void TablasYTiposDeMovimientoDanSuCodigoLibre()
        {
            var cliente = servicio.Empresa();
            // With no rows the first free code is 1; after code 30 is saved the next is 30 plus 1,
            // not the row count plus 1.
            Assert.Equal(1, cliente.GetNumeroLibre(TipoObjeto.Formas_de_pago));
            cliente.UpdateObjetoGlobal(TipoObjeto.Formas_de_pago, new ObjGlobal(new Formas_de_pago { Codigo = 30 }));
            Assert.Equal(31, cliente.GetNumeroLibre(TipoObjeto.Formas_de_pago));
            // Tables keyed by Guid get a new Guid instead of a number.
            Assert.IsType<Guid>(cliente.GetNumeroLibre(TipoObjeto.Movimiento));

            cliente.UpdateObjetoGlobal(TipoObjeto.Tipos_movimientos, new ObjGlobal(new Tipos_movimientos { Codigo = "ENT" }));
            // The movement type starts at 1, and after number 5 is saved the next free number is
            // 6.
            Assert.Equal(1, cliente.Tipos_movimientos_GetNumeroLibre("ENT"));
            Assert.True(cliente.Tipos_movimientos_GuardaNumero("ENT", 5));
            Assert.Equal(6, cliente.Tipos_movimientos_GetNumeroLibre("ENT"));
            // Saving a number for SAL, a type that was never stored, returns false.
            Assert.False(cliente.Tipos_movimientos_GuardaNumero("SAL", 5));
        }

        [Fact]
        public void LaFechaDeImpresionSeGuardaEnSuDocumento()
        {
            var cliente = servicio.Empresa();
            cliente.UpdateObjetoGlobal(TipoObjeto.Facturas_venta, new ObjGlobal(new Facturas_venta { Serie = "F", Numero = 1 }));

            Assert.False(cliente.Fecha_impresion_existe(TipoObjeto.Facturas_venta, "F", 1));
            var fecha = new DateTime(2026, 12, 14, 10, 30, 0);
            // The update returns the stored date in Tag.
            Assert.Equal(fecha, cliente.Fecha_impresion_update(TipoObjeto.Facturas_venta, "F", 1, fecha).Tag);
            Assert.True(cliente.Fecha_impresion_existe(TipoObjeto.Facturas_venta, "F", 1));
            // Invoice F-2 was never saved, so the update fails instead of creating it.
            Assert.False(cliente.Fecha_impresion_update(TipoObjeto.Facturas_venta, "F", 2, fecha).Estado);
        }
    }
}

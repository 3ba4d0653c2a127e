/*
 * Checks production, time-clock, fixed-asset and harvest listings. Each test inserts rows with
 * SQL, and the Valor helper wraps a filter in ObjGlobal, runs GetDatasetByCondiciones and reads
 * one column of the first table's only row. Es<T> builds the field/value condition of whichever
 * type a listing expects. The filter does not have to be a condition: the fiscal book listing is
 * given a list of record ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgrocoopDataDTOs;
using Globales;
using Xunit;
using static AgrocoopDataDTOs.ListadosEnum;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Listados de producción, fichajes, activos y cosecha.
    /// </summary>
    [Collection("Servicio")]
    public class ListadosProduccionFichajesActivosTests
    {
        private readonly IAgrocoopService c;

        public ListadosProduccionFichajesActivosTests(Servicio servicio)
        {
            c = servicio.Empresa();
        }

        private object Valor(ListadosEnum tipo, object filtro, string columna)
        {
            return c.GetDatasetByCondiciones(tipo, new ObjGlobal(filtro)).Tables[0].Select().Single()[columna];
        }

        /// <summary>
        /// Constraining T to Condicion with a parameterless constructor lets one helper build any
        /// condition subtype from a field name and a value.
        /// </summary>
        private static T Es<T>(string campo, object valor) where T : Condicion, new()
        {
            return new T { Campo = campo, Valor = valor };
        }

        [Fact]
        public void Produccion()
        {
            var expedientes = new List<Guid> { Guid.NewGuid() };
            // An exit from A1 and a later entry into A2 share number 1, article P and lot L, and
            // the transfer diary is expected to show them as one move from A1 to A2. The
            // Expediente row takes its id from the Guid list, so the listing can be asked for
            // exactly that record.
            c.EjecutarSql("INSERT INTO Movimiento (Id, E_S_N, Fecha_hora, Numero, Articulo, Almacen, Lote, Cantidad) VALUES (UUID(), 'S', '2024-1-1', 1, 'P', 'A1', 'L', 2), "
                + "(UUID(), 'E', '2024-1-2', 1, 'P', 'A2', 'L', 2); INSERT INTO Expediente (Id, Fecha, Fk_articulo, Lote, Grado) VALUES ('" + expedientes[0] + "', NOW(), 'P', 'L', 10)");

            Assert.Equal("A2", Valor(DiarioTraspasos, Es<ProduccionCondicion>("Almacen_origen", "A1"), "Almacen_destino"));
            // An expected stock of 0 matches the exit of 2 and the entry of 2 of lot L netting
            // out.
            Assert.Equal(0m, Valor(ListadoLibroFiscalEntradas, expedientes, "Existencias"));
        }

        [Fact]
        public void Fichajes()
        {
            // P1 has one entry at 8:00 and one exit at 12:30, and only the exit carries an
            // incidence text.
            c.EjecutarSql("INSERT INTO Fichaje (Id, Fk_persona, Fecha, Tipo, Incidencia) VALUES (UUID(), 'P1', '2024-1-1 8:00', 'E', ''), (UUID(), 'P1', '2024-1-1 12:30', 'S', 'Tarde')");

            // 8:00 to 12:30 gives 4.5 hours, returned as a decimal.
            Assert.Equal(4.5m, Valor(FichajesInformeTrabajador, Es<Condicion>("Fk_persona", "P1"), "Horas"));
            Assert.Equal("Tarde", Valor(InformeIncidencias, Es<Condicion>("Fk_persona", "P1"), "Incidencia"));
        }

        [Fact]
        public void Activos()
        {
            // A1 costs 1000 and has depreciation rows of 100 and 200 in different years. A2 has
            // none, so filters on an entry of 200 or on a net value of 700 leave only A1.
            c.EjecutarSql("INSERT INTO Activo (Codigo, Importe) VALUES ('A1', 1000), ('A2', 50); INSERT INTO Activos_amortizaciones (Id, Fk_activo, Fecha, Importe) VALUES "
                + "(UUID(), 'A1', '2024-1-1', 100), (UUID(), 'A1', '2025-1-1', 200)");

            // 1000 minus 100 minus 200 gives the expected net value of 700.
            Assert.Equal(700m, Valor(ActivoExtractoFicha, Es<ActivosCondicion>("Importe", 200), "Valor_neto"));
            Assert.Equal("A1", Valor(ActivoInventario, Es<ActivosCondicion>("Valor_neto", 700), "Codigo"));
        }

        [Fact]
        public void DeclaracionDeCosecha()
        {
            // Alb_liq A-1 in campaign 24 has a line of 100, and A-2 in campaign 23 has a line of
            // 30, so each campaign filter picks a single quantity.
            c.EjecutarSql("INSERT INTO Alb_liq (Serie, Numero, Fecha, Fk_seccion, Fk_campaña) VALUES ('A', 1, NOW(), 1, 24), ('A', 2, NOW(), 1, 23);"
                + "INSERT INTO Alb_liq_lin (Id, Serie, Numero, Linea, Cantidad, Precio, Importe) VALUES (UUID(), 'A', 1, 1, 100, 0, 0), (UUID(), 'A', 2, 1, 30, 0, 0)");

            Assert.Equal(30m, Valor(ImportarDeclaracion, Es<Condicion>("Fk_campaña", 23), "Cantidad"));
            Assert.Equal(100m, Valor(ImportarDeclaracionResumen, Es<Condicion>("Fk_campaña", 24), "Cantidad"));
        }
    }
}

/*
 * Checks the schema update and the fixed data on a client from the fixture: tables exist, a
 * repeated update reports no change, seeding twice creates rows only once, and the last update
 * date written is the one read back.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    [Collection("Servicio")]
    public class EsquemaTests
    {
        private readonly Servicio servicio;

        public EsquemaTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        [Fact]
        public void ActualizarEmpresaCreaLasTablasYLaSegundaVezNoCambiaNada()
        {
            var cliente = servicio.Empresa();

            var tablas = cliente.TornaDataTableConsulta("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()");
            Assert.Contains(tablas.Rows.Cast<DataRow>(), f => (string)f[0] == "Alb_venta_lineas");
            // Runs the schema update again. Tag false and an empty Mensaje mean nothing changed.
            var segunda = cliente.ActualizarEmpresa();
            Assert.True(segunda.Estado);
            Assert.False(segunda.Tag);
            Assert.Equal("", segunda.Mensaje);
        }

        [Fact]
        public void LosDatosFijosSeCreanUnaVezYLaFechaDeActualizacionSeGuarda()
        {
            var cliente = servicio.Empresa();

            // Both seeding methods are called twice. The counts of 3 section types and 5 fixed
            // parameters show that the second call adds nothing.
            cliente.Tipos_secciones_CreaSiNoExisten();
            cliente.Tipos_secciones_CreaSiNoExisten();
            cliente.ParametrosAnalisisCompruebaParametrosFijos();
            cliente.ParametrosAnalisisCompruebaParametrosFijos();
            Assert.Equal(3L, cliente.TornaDataTableConsulta("SELECT COUNT(*) FROM `Tipos_secciones`").Rows[0][0]);
            Assert.Equal(5L, cliente.TornaDataTableConsulta("SELECT COUNT(*) FROM `Parametros_analisis` WHERE `Fijo`").Rows[0][0]);

            // No update date exists until one is written.
            Assert.Null(cliente.Parametros_GetFechaActualizaBD());
            cliente.Parametros_UpdateFechaActualizaBD(new DateTime(2026, 12, 1));
            cliente.Parametros_UpdateFechaActualizaBD(new DateTime(2026, 12, 14));
            Assert.Equal(new DateTime(2026, 12, 14), cliente.Parametros_GetFechaActualizaBD());
            // The refreshed parameters carry the same last written date.
            Assert.Equal(new DateTime(2026, 12, 14), cliente.Parametros_RefrescaParametros().Fecha_actualizacion_bd);
        }
    }
}

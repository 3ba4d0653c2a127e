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
            var segunda = cliente.ActualizarEmpresa();
            Assert.True(segunda.Estado);
            Assert.False(segunda.Tag);
            Assert.Equal("", segunda.Mensaje);
        }
    }
}

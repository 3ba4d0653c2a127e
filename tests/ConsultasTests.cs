/*
 * Runs free SQL and the general search against a company database through the client from
 * servicio.Empresa(), checking the rows returned, the affected-row counts and the error messages.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// SQL libre y búsqueda general.
    /// </summary>
    [Collection("Servicio")]
    public class ConsultasTests
    {
        private readonly Servicio servicio;

        public ConsultasTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        [Fact]
        public void ElSqlLibreDevuelveSusFilasYLoQueCambia()
        {
            var cliente = servicio.Empresa();

            // The return value is the number of affected rows: two for one INSERT that adds two
            // rows.
            Assert.Equal(2, cliente.EjecutarSql("INSERT INTO `Divisa` (`Codigo`, `Descripcion`) VALUES ('EUR', 'Euro'), ('USD', 'Dólar')"));
            Assert.Equal("Dólar", cliente.TornaDataSetConsulta("SELECT * FROM `Divisa` ORDER BY `Codigo`").Tables[0].Rows[1]["Descripcion"]);
            Assert.Equal(2, cliente.TornaDataTableConsulta("SELECT * FROM `Divisa`").Rows.Count);

            var consulta = cliente.ObjGlobalConsultaSql("SELECT `Codigo` FROM `Divisa` WHERE `Descripcion` = 'Euro'", false);
            Assert.True(consulta.Estado);
            Assert.Equal("EUR", consulta.DeSerializa<DataTable>().Rows[0][0]);
            // With true, the call reports success, yet the next line shows both rows are still
            // there.
            Assert.True(cliente.ObjGlobalConsultaSql("DELETE FROM `Divisa`", true).Estado);
            Assert.Equal(2, cliente.TornaDataTableConsulta("SELECT * FROM `Divisa`").Rows.Count);
            var error = cliente.ObjGlobalConsultaSql("SELECT * FROM `NoExiste`", false);
            Assert.False(error.Estado);
            Assert.Contains("NoExiste", error.Mensaje);
        }

        [Fact]
        public void VariasSentenciasSeEjecutanTodasONinguna()
        {
            var cliente = servicio.Empresa();

            Assert.True(cliente.EjecutarVariosSql(new[] { "INSERT INTO `Divisa` (`Codigo`) VALUES ('EUR')", "INSERT INTO `Divisa` (`Codigo`) VALUES ('USD')" }).Estado);
            // The second INSERT repeats EUR and fails, and the GBP row from the first INSERT is
            // not kept either, so the count stays at 2.
            var fallida = cliente.EjecutarVariosSql(new[] { "INSERT INTO `Divisa` (`Codigo`) VALUES ('GBP')", "INSERT INTO `Divisa` (`Codigo`) VALUES ('EUR')" });

            Assert.False(fallida.Estado);
            Assert.Contains("EUR", fallida.Mensaje);
            Assert.Equal(2, cliente.TornaDataTableConsulta("SELECT * FROM `Divisa`").Rows.Count);
        }

        [Fact]
        public void LaBusquedaGeneralEncuentraElTextoEnCualquierColumnaPorPaginas()
        {
            var cliente = servicio.Empresa();
            // seq_1_to_150 is MariaDB's sequence table, giving codes 0001 to 0150 and the
            // descriptions "Aceite 1" to "Aceite 150".
            cliente.EjecutarSql("INSERT INTO `Articulo` (`Codigo`, `Descripcion`) SELECT LPAD(seq, 4, '0'), CONCAT('Aceite ', seq) FROM seq_1_to_150");
            cliente.EjecutarSql("INSERT INTO `Articulo` (`Codigo`, `Descripcion`) VALUES ('V1', 'Vino tinto')");

            Assert.Equal("V1", cliente.TornaDataSetBusquedaGeneral("tinto", "Articulo", "").Tables[0].Rows.Cast<DataRow>().Single()["Codigo"]);
            // Only the code 0007 contains "0007"; the description "Aceite 7" does not.
            Assert.Single(cliente.TornaDataSetBusquedaGeneral("0007", "Articulo", "").Tables[0].Rows.Cast<DataRow>());
            Assert.Equal(150, cliente.TornaDataSetBusquedaGeneral("aceite", "Articulo", "").Tables[0].Rows.Count);
            Assert.Equal(10, cliente.TornaDataSetBusquedaGeneral("aceite", "Articulo", "`Codigo` <= '0010'").Tables[0].Rows.Count);
            // 150 rows fit on 2 pages, and the next lines show pages of 100 rows.
            Assert.Equal(2, cliente.TornaDataSetBusquedaGeneralNPags("aceite", "Articulo", ""));
            // Page index 1 is the second page. In descending order, the first page holds 0150 to
            // 0051, so the second page holds 50 rows starting at 0050.
            var segunda = cliente.TornaDataSetBusquedaGeneralPaginado("aceite", "Articulo", "", "`Codigo` DESC", 1).Tables[0];
            Assert.Equal(50, segunda.Rows.Count);
            Assert.Equal("0050", segunda.Rows[0]["Codigo"]);
            Assert.Equal(new[] { "Codigo", "Descripcion" }, cliente.TornaDataSetCamposTabla("Articulo").Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["Campo"]).Take(2));
        }
    }
}

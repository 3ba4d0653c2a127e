/*
 * Checks company databases end to end. One test backs up a client's database, restores the file
 * under a new company name, reads the seeded row back and drops the copy twice. The other test
 * restores from a path that does not exist.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Las bases de datos de las empresas.
    /// </summary>
    [Collection("Servicio")]
    public class EmpresasTests
    {
        private readonly Servicio servicio;

        public EmpresasTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        [Fact]
        public void UnaCopiaSeRestauraEnOtraEmpresaYSeBorra()
        {
            string empresa;
            var cliente = servicio.Empresa(out empresa);
            // A known row whose Descripcion must survive the backup and restore.
            cliente.EjecutarSql("INSERT INTO `Tipos_secciones` (`Codigo`, `Descripcion`) VALUES ('CER', 'Cereal')");

            // On success, Mensaje holds the path of the backup file, which the listing check and
            // the restore then use.
            var copia = cliente.BackupBaseDatos(empresa);
            Assert.True(copia.Estado, copia.Mensaje);
            Assert.Contains(cliente.GetEstructuraArchivos(""), f => f.Ruta == copia.Mensaje && f.Tamaño > 0);

            var restaurada = servicio.NombreEmpresa();
            Assert.True(cliente.RestaurarBaseDatos(restaurada, copia.Mensaje).Estado);
            // The client must switch to the restored database before querying it.
            cliente.SetDatabase(restaurada);
            Assert.Equal("Cereal", cliente.TornaDataTableConsulta("SELECT `Descripcion` FROM `Tipos_secciones`").Rows[0][0]);

            Assert.True(cliente.BorrarBaseDatos(restaurada).Estado);
            // Dropping a database that is already gone is expected to report failure.
            Assert.False(cliente.BorrarBaseDatos(restaurada).Estado);
        }

        [Fact]
        public void RestaurarUnFicheroQueNoExisteDiceQueNoExiste()
        {
            var cliente = servicio.Cliente();
            var resultado = cliente.RestaurarBaseDatos(servicio.NombreEmpresa(), "/no/existe.sql");

            Assert.False(resultado.Estado);
            // The failure message is expected to name the missing path.
            Assert.Contains("/no/existe.sql", resultado.Mensaje);
        }
    }
}

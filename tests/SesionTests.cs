/*
 * Tests the service session through a client taken from the shared Servicio fixture, which xUnit
 * passes to the constructor because the class is in the Servicio collection. Each test gets a
 * company name and a user with a password and application from the fixture, then opens a client.
 * The tests check that login and the connection check decide which database later queries reach.
 */
using System.ServiceModel;
using AgrocoopEntities;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Sesión y conexión.
    /// </summary>
    [Collection("Servicio")]
    public class SesionTests
    {
        private readonly Servicio servicio;

        public SesionTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        [Fact]
        public void ConUnUsuarioBuenoLaSesionLlegaALaEmpresaYCuenta()
        {
            string empresa;
            // Empresa returns a company name through its out parameter, and the user is created
            // with the password "clave" for that company under Agrocoop.
            servicio.Empresa(out empresa);
            var usuario = servicio.Usuario("clave", "Agrocoop", empresa);

            var cliente = servicio.Cliente();
            // The connection check must run before any query, and SELECT DATABASE() then shows
            // that the session points at the company's database.
            cliente.CompruebaCadenaConexion(usuario, "clave", empresa, Servicio.Servidor, "Agrocoop");

            Assert.Equal(empresa, cliente.TornaDataTableConsulta("SELECT DATABASE()").Rows[0][0]);
            // Tras cambiar de empresa, la sesión lee la nueva.
            cliente.EjecutarSql("INSERT INTO `Tags_descripciones` (`Descripcion`) VALUES ('vip')");
            // Single proves that the company starts with no tags, so the row just inserted is the
            // only one.
            Assert.Single(cliente.Tags_descripciones_GetAllDesc());
            string otra;
            servicio.Empresa(out otra);
            cliente.SetDatabase(otra);
            // Once SetDatabase has run, reads go to the other company, which holds no tags.
            Assert.Empty(cliente.Tags_descripciones_GetAllDesc());
            // GetCuenta counts calls on this session: the first returns 1 and the second returns
            // 2.
            Assert.Equal(1, cliente.GetCuenta());
            Assert.Equal(2, cliente.GetCuenta());
            Assert.Equal(typeof(AgrocoopService).Assembly.GetName().Version.ToString(), cliente.GetVersion());
        }

        [Fact]
        public void ConUnaContraseñaMalaNoHayLoginNiEmpresa()
        {
            string empresa;
            servicio.Empresa(out empresa);
            var usuario = servicio.Usuario("clave", "Agrocoop", empresa);
            var cliente = servicio.Cliente();

            // A wrong password and a wrong application both give null, and only the right pair
            // returns a login whose Id_usuario is the user.
            Assert.Null(cliente.SetLogin(Servicio.Servidor, usuario, "otra", "Agrocoop"));
            Assert.Null(cliente.SetLogin(Servicio.Servidor, usuario, "clave", "OtraAplicacion"));
            Assert.Equal(usuario, cliente.SetLogin(Servicio.Servidor, usuario, "clave", "Agrocoop").Id_usuario);
            // A connection check with the wrong password leaves the session unable to query, so
            // the query raises a FaultException.
            cliente.CompruebaCadenaConexion(usuario, "otra", empresa, Servicio.Servidor, "Agrocoop");
            Assert.Throws<FaultException>(() => cliente.TornaDataTableConsulta("SELECT DATABASE()"));
        }

        [Fact]
        public void CambiaPasswordCambiaLaQueComprueba()
        {
            var usuario = servicio.Usuario("clave", "Agrocoop");
            var cliente = servicio.Cliente();

            // After the change, the old password is refused, and CambiaPassword returns false for
            // an unknown user.
            Assert.True(cliente.CambiaPassword(usuario, "nueva"));
            Assert.Null(cliente.SetLogin(Servicio.Servidor, usuario, "clave", "Agrocoop"));
            Assert.NotNull(cliente.SetLogin(Servicio.Servidor, usuario, "nueva", "Agrocoop"));
            Assert.False(cliente.CambiaPassword("nadie", "nueva"));
        }
    }
}

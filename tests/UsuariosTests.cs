/*
 * Tests how the service stores users and what belongs to each of them, through a client taken from
 * the shared Servicio fixture. The first test edits a user, then removes the user's company links
 * one at a time and finally the application link, checking each lookup after every step. The
 * second test saves notes, grid settings and update versions and reads them back by application,
 * user and form.
 */
using System;
using System.Linq;
using AgrocoopEntities;
using CDMelnolixEntities;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Usuarios con sus empresas, y lo que cada uno guarda (notas, rejillas, actualizaciones).
    /// </summary>
    [Collection("Servicio")]
    public class UsuariosTests
    {
        private readonly Servicio servicio;

        public UsuariosTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        [Fact]
        public void UnUsuarioSeGuardaCambiaYPierdeSusEmpresasYSuAplicacion()
        {
            var usuario = servicio.Usuario("clave", "Agrocoop", "empresa1", "empresa2");
            var cliente = servicio.Cliente();

            var leido = cliente.GetUsuario(usuario);
            leido.Nombre = "Otro nombre";
            // Setting the state to Modified marks the entity just read as a change to an existing
            // user before GuardaUsuario is called.
            leido.ChangeTracker.State = ObjectState.Modified;
            Assert.True(cliente.GuardaUsuario(leido).Estado);
            Assert.Equal("Otro nombre", cliente.GetUsuarios().Single(u => u.Id_usuario == usuario).Nombre);

            var app = cliente.GetApp_Usuario(usuario, "Agrocoop");
            // The companies are sorted before comparing because the order of App_Empresa is not
            // relied on.
            Assert.Equal(new[] { "empresa1", "empresa2" }, app.App_Empresa.Select(e => e.Empresa).OrderBy(e => e));
            Assert.True(cliente.BorraAppEmpresa(app.App_Empresa.Single(e => e.Empresa == "empresa1")).Estado);
            // Deleting the link to empresa1 leaves only empresa2 in the list that TornaEmpreses
            // returns.
            Assert.Equal(new[] { "empresa2" }, cliente.TornaEmpreses(usuario, "Agrocoop").Tag.Select(e => e.Nombre));

            // After the application link is removed, the lookup gives null and the company list is
            // empty. A second removal returns false because nothing is left to delete.
            Assert.True(cliente.BorrarAppUsuario(usuario, "Agrocoop").Tag);
            Assert.Null(cliente.GetApp_Usuario(usuario, "Agrocoop"));
            Assert.Empty(cliente.TornaEmpreses(usuario, "Agrocoop").Tag);
            Assert.False(cliente.BorrarAppUsuario(usuario, "Agrocoop").Tag);
        }

        [Fact]
        public void NotasRejillasYActualizacionesSeGuardanPorAplicacionUsuarioYFormulario()
        {
            var usuario = servicio.Usuario("clave", "Agrocoop");
            var cliente = servicio.Cliente();

            Assert.True(cliente.UpdateNota(new Notas { Id = Guid.NewGuid(), Aplicacion = "Agrocoop", Id_usuario = usuario, Formulario = "Articulos", Texto = "Revisar precios" }).Estado);
            Assert.Equal("Revisar precios", cliente.GetNotas("Agrocoop", usuario, "Articulos").Single().Texto);
            // Notes are filtered by form, so the same user and application under "Personas" find
            // nothing.
            Assert.Empty(cliente.GetNotas("Agrocoop", usuario, "Personas"));

            var rejilla = new GridsPaneles { Nombre_aplicacion = "Agrocoop", Id_usuario = usuario, Formulario = "Articulos", Nombre = "Lista", Configuracion = "<a/>" };
            Assert.True(cliente.UpdateGridsPaneles(rejilla).Estado);
            rejilla.Configuracion = "<b/>";
            // The same grid is saved twice with the same keys, and Single shows that the second
            // save replaces the first: one row holding "<b/>".
            Assert.True(cliente.UpdateGridsPaneles(rejilla).Estado);
            Assert.Equal("<b/>", cliente.GetConfiguracionesGridPanel("Agrocoop", usuario, "Articulos").Single().Configuracion);

            // Adding the user id to the name ties the application to this test's user.
            var aplicacion = "App" + usuario;
            Assert.True(cliente.Actualizaciones_UpdateActualizacion(new Actualizaciones { Nombre_aplicacion = aplicacion, Version = "1.0" }).Estado);
            Assert.True(cliente.Actualizaciones_UpdateActualizacion(new Actualizaciones { Nombre_aplicacion = aplicacion, Version = "1.1" }).Estado);
            // Saving version 1.1 for the same application replaces 1.0, so the lookup by name
            // returns "1.1".
            Assert.Equal("1.1", cliente.Actualizaciones_GetActualizacionById(aplicacion).Version);
        }
    }
}

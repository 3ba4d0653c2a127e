/*
 * Checks that the service updates itself from an update server that a local HttpListener plays.
 * The test serves three states in turn: an older version, a newer version with a broken zip, and a
 * newer version with a good zip. After each one it checks what the client reports, the state of
 * the application pool and the files left in ServicePath. Each Sirve listener is disposed before
 * the next one opens, because all three bind the same prefix.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Web.Administration;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// El servicio se actualiza desde el servidor de actualizaciones, que aquí sirve un HttpListener
    /// en las direcciones de los ajustes UnioGestioService*URL.
    /// </summary>
    [Collection("Servicio")]
    public class ActualizacionesTests
    {
        private readonly Servicio servicio;

        public ActualizacionesTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        [Fact]
        public void UnaVersionNuevaSeDescargaSeDescomprimeYArrancaElPool()
        {
            // Both folders are created first, so the update has somewhere to extract into and to
            // keep the installer.
            var servicePath = ConfigurationManager.AppSettings["ServicePath"];
            Directory.CreateDirectory(servicePath);
            Directory.CreateDirectory(ConfigurationManager.AppSettings["UpdateSetupPath"]);
            // The Guid makes the installer bytes unique, so the final comparison can only pass
            // with the bytes this test served.
            var setup = Encoding.UTF8.GetBytes("instalador " + Guid.NewGuid());
            var pool = new ApplicationPool { Name = "AgrocoopNetCoreRest", State = ObjectState.Stopped };
            // ServerManager keeps its pools in a static list, so the pool stays visible to the
            // service after this manager is disposed.
            using (var manager = new ServerManager())
            {
                manager.ApplicationPools.Add(pool);
            }
            var cliente = servicio.Cliente();

            using (Sirve("<version>0.9.0.0</version>", Zip("bin/nuevo.txt", "nuevo"), setup))
            {
                Assert.False(cliente.HasNewVersion().DeSerializa<bool>());
            }
            // These 100 bytes of 'x' are not a zip, so the refresh has to fail.
            using (Sirve("<version>9.0.0.0</version>", Encoding.UTF8.GetBytes(new string('x', 100)), setup))
            {
                Assert.False(cliente.RefreshVersion().Estado);
            }
            // The pool started out Stopped, so a failed refresh still has to leave it Started.
            Assert.Equal(ObjectState.Started, pool.State);
            using (Sirve("<version>9.0.0.0</version>", Zip("bin/nuevo.txt", "nuevo"), setup))
            {
                var hay = cliente.HasNewVersion();
                Assert.True(hay.Estado);
                Assert.True(hay.DeSerializa<bool>());
                var actualizado = cliente.RefreshVersion();
                Assert.True(actualizado.Estado, actualizado.Mensaje);
            }

            // The zip entry "bin/nuevo.txt" has to end up at ServicePath\bin\nuevo.txt.
            Assert.Equal("nuevo", File.ReadAllText(Path.Combine(servicePath, "bin", "nuevo.txt")));
            Assert.Equal(ObjectState.Started, pool.State);
            var descargado = new MemoryStream();
            cliente.DownloadSetup().CopyTo(descargado);
            Assert.Equal(setup, descargado.ToArray());
        }

        /// <summary>
        /// The ZipOutputStream has to be disposed before ToArray, because disposing it writes the
        /// end of the archive. MemoryStream.ToArray still works after the stream is closed.
        /// </summary>
        private static byte[] Zip(string nombre, string contenido)
        {
            var zip = new MemoryStream();
            using (var salida = new ZipOutputStream(zip))
            {
                salida.PutNextEntry(new ZipEntry(nombre));
                var datos = Encoding.UTF8.GetBytes(contenido);
                salida.Write(datos, 0, datos.Length);
            }
            return zip.ToArray();
        }

        /// <summary>
        /// Sirve la versión, el zip del servicio y el instalador hasta que se cierra.
        /// </summary>
        private static HttpListener Sirve(string version, byte[] zip, byte[] setup)
        {
            var listener = new HttpListener();
            // The prefix is the root of the version URL, so the one listener also answers the
            // update and installer URLs when they share that host.
            listener.Prefixes.Add(new Uri(new Uri(ConfigurationManager.AppSettings["UnioGestioServiceVersionURL"]), "/").ToString());
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    var contexto = listener.GetContext();
                    var ruta = contexto.Request.Url.AbsoluteUri;
                    // The reply is chosen by the full URL: the version URL gets the version text,
                    // the updates URL gets the zip, and any other URL gets the installer.
                    var datos = ruta == ConfigurationManager.AppSettings["UnioGestioServiceVersionURL"] ? Encoding.UTF8.GetBytes(version)
                        : ruta == ConfigurationManager.AppSettings["UnioGestioServiceUpdatesURL"] ? zip : setup;
                    contexto.Response.OutputStream.Write(datos, 0, datos.Length);
                    contexto.Response.Close();
                }
            });
            return listener;
        }
    }
}

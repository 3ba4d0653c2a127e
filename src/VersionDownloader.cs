/*
 * Checks a remote version document against the running assembly version and, on request, downloads
 * and installs a service update. HasNewVersion and RefreshVersion each fetch the XML at the
 * UnioGestioServiceVersionURL setting and take the root's first child node as the version string.
 * RefreshVersion uses that string only to name the setup file, downloads the service zip and
 * setup, then stops the AgrocoopNetCoreRest site and pool when UG_REST is set. It extracts the zip
 * through UnzipFile and restarts the site and pool in a finally block. DownloadSetup serves
 * whichever setup file is present as an in-memory stream.
 */
using Globales;
using GlobalesServicios;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Web.Administration;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;

namespace AgrocoopServiceNetTcp
{
    public class VersionDownloader
    {
        private static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// The payload reports whether the remote version is strictly greater than the running one,
        /// and Estado tells whether the check itself ran. A missing URL gives Estado false with
        /// payload false and a message. Any exception gives Estado false with only Mensaje set and
        /// nothing serialized.
        /// </summary>
        public static ObjGlobal HasNewVersion()
        {
            var obj = new ObjGlobal();
            var logger = new Logger();

            try
            {
                var versionServerUrl = ConfigurationManager.AppSettings["UnioGestioServiceVersionURL"];

                if (!string.IsNullOrEmpty(versionServerUrl))
                {
                    var newVersion = "";

                    using (var streamReader = new StreamReader(WebRequest.Create(versionServerUrl).GetResponse().GetResponseStream()))
                    {
                        var versionDoc = XDocument.Parse(streamReader.ReadToEnd());
                        if (versionDoc.Root != null && versionDoc.Root.FirstNode != null)
                        {
                            newVersion = versionDoc.Root != null
                                                    ? versionDoc.Root.FirstNode.ToString()
                                                    : string.Empty;
                        }
                    }

                    var currentVersion = GetVersion();
                    logger.LogInfoMessage(string.Format("VERSION SERVICIO ACTUAL: {0}, VERSION SERVICIO PARA DESCARGAR: {1}", currentVersion, newVersion));
                    var newVersionAvailable = (!string.IsNullOrEmpty(currentVersion) && !string.IsNullOrEmpty(newVersion) && new Version(newVersion) > new Version(currentVersion));
                    logger.LogInfoMessage("HAY NUEVA VERSION? :" + newVersionAvailable.ToString());
                    obj.Serializa(newVersionAvailable);
                    obj.Estado = true;
                }
                else
                {
                    logger.LogInfoMessage("[UnioGestioServiceVersionURL] No se ha especificado una URL en web.config para buscar nueva versión");
                    obj.Mensaje = "[UnioGestioServiceVersionURL] No se ha especificado una URL en web.config para buscar nueva versión";
                    obj.Estado = false;
                    obj.Serializa(false);
                }

                return obj;
            }
            catch (Exception ex)
            {
                var errorMessage =ex.InnerException != null ? ex.Message + " - " + ex.InnerException.Message : ex.Message ;
                obj.Estado = false;
                obj.Mensaje = errorMessage;
                return obj;
            }
        }

        /// <summary>
        /// No check against the running version happens here, so a call still downloads and
        /// extracts whatever the update URLs serve. Any exception, including a missing version URL
        /// or a failed download, is logged and returned as Tag false with a prefixed message.
        /// </summary>
        public static ClsEstado<bool> RefreshVersion()
        {
            var logger = new Logger();
            try
            {
                var servicePath = ConfigurationManager.AppSettings["ServicePath"];
                var updateSetupPath = ConfigurationManager.AppSettings["UpdateSetupPath"];

                var serviceUpdateUrl = ConfigurationManager.AppSettings["UnioGestioServiceUpdatesURL"];
                var setupUpdateUrl = ConfigurationManager.AppSettings["UnioGestioServiceUpdateSetupURL"];
                var versionServerUrl = ConfigurationManager.AppSettings["UnioGestioServiceVersionURL"];
                var transfer = new WebClient();
                var transferSetup = new WebClient();

                // Built by plain concatenation, so ServicePath must end with a separator. For
                // example, 'C:\Svc\' gives 'C:\Svc\AgrocoopWCF.zip', but 'C:\Svc' would give
                // 'C:\SvcAgrocoopWCF.zip'. UnzipFile relies on the same trailing separator.
                var serviceZipFilePath = string.Format("{0}{1}", servicePath, "AgrocoopWCF.zip");
                var setupFilePath = "";
                var newVersion = "";
                using (var streamReader = new StreamReader(WebRequest.Create(versionServerUrl).GetResponse().GetResponseStream()))
                {
                    var versionDoc = XDocument.Parse(streamReader.ReadToEnd());
                    if (versionDoc.Root != null && versionDoc.Root.FirstNode != null)
                    {
                        newVersion = versionDoc.Root != null
                                                ? versionDoc.Root.FirstNode.ToString()
                                                : string.Empty;
                    }
                }
                if (Version.TryParse(newVersion, out var version) && version > new Version("2.0.0.0"))
                {
                    setupFilePath = string.Format("{0}\\{1}", updateSetupPath, "AgrocoopSetup.msi");
                }
                else
                {
                    setupFilePath = string.Format("{0}\\{1}", updateSetupPath, "setup.exe");
                }


                logger.LogInfoMessage("REMOTE URI SERVICE: " + serviceUpdateUrl);
                logger.LogInfoMessage("REMOTE URI PATH: " + setupUpdateUrl);
                logger.LogInfoMessage("VERSION SERVICE PATH: " + serviceZipFilePath);
                logger.LogInfoMessage("VERSION SETUP PATH: " + setupFilePath);

                logger.LogInfoMessage("DESCARGANDO NUEVO SERVICIO");
                // The two downloads run one after the other and block. If this one throws, the
                // setup is never fetched and nothing is stopped.
                transfer.DownloadFile(serviceUpdateUrl, serviceZipFilePath);


                logger.LogInfoMessage("DESCARGANDO NUEVO SETUP");
                transferSetup.DownloadFile(setupUpdateUrl, setupFilePath);

                logger.LogInfoMessage("EXTRAYENDO SERVICIO NUEVO SERVICIO");

                //Pongo el Pool y la página en stop, espero y extraigo el archivo.
                var segundosEspera = Globales.Extensores.ToIntNullable(ConfigurationManager.AppSettings["SleepPararServicioRest"]);
                // Falls back to three seconds when the setting gives no value. The wait happens
                // only inside StopAppPoolAndService, and only if it actually stopped something.
                if (!segundosEspera.HasValue) segundosEspera = 3;
                logger.LogInfoMessage(string.Format("Esperare {0} segundos",segundosEspera));
               

                if (File.Exists(serviceZipFilePath) && File.Exists(setupFilePath))
                {
                    if (Globales.Extensores.ToInt(ConfigurationManager.AppSettings["UG_REST"]) != 0) StopAppPoolAndService("AgrocoopNetCoreRest", "AgrocoopNetCoreRest", segundosEspera.Value);
                    try
                    {
                        // UnzipFile's result is returned only after the finally block restarts the
                        // site and pool. An exception during extraction also passes through the
                        // finally before reaching the outer catch.
                        return UnzipFile(serviceZipFilePath, servicePath);
                    }
                    finally
                    {
                        logger.LogInfoMessage("Acaba de descomprimir y va a arrancar servicios si procede");
                        //Arranco de nuevo el pool y la página, también si la descompresión ha fallado.
                        if (Globales.Extensores.ToInt(ConfigurationManager.AppSettings["UG_REST"]) != 0)
                        {
                            StartAppPoolAndService("AgrocoopNetCoreRest", "AgrocoopNetCoreRest");
                            logger.LogInfoMessage("Fin iniciar servicios");
                        }
                    }
                }
                else
                {
                    // Names only one missing file. When the zip exists the setup is named;
                    // otherwise the zip is named, even if both are absent.
                    return new ClsEstado<bool>() { Tag = false, Mensaje = File.Exists(serviceZipFilePath) ? string.Format("No existe el fichero {0}", setupFilePath) : string.Format("No existe el fichero {0}", serviceZipFilePath) };
                }


            }
            catch (Exception ex)
            {
                var errorMessage =ex.InnerException != null ? ex.Message + " - " + ex.InnerException.Message : ex.Message ;
                logger.LogException(ex);
                logger.LogInfoMessage("ERROR: -" + errorMessage);
                return new ClsEstado<bool>() { Tag = false, Mensaje = string.Format("Ha habido un error al actualizar - {0}", errorMessage) };
            }

        }

        /// <summary>
        /// Writes each accepted entry by appending its name to serverFolder, which falls back to
        /// ServicePath when empty. Tag is true from the start, but Estado becomes true only after
        /// the last entry is written. On an exception, finally closes the stream and the exception
        /// propagates.
        /// </summary>
        private static ClsEstado<bool> UnzipFile(string zipFilePath, string serverFolder)
        {
            if (string.IsNullOrEmpty(serverFolder))
            {
                serverFolder = ConfigurationManager.AppSettings["ServicePath"];
            }

            var clsEstado = new ClsEstado<bool>();
            clsEstado.Tag = true;
            var zipStream = new ZipInputStream(File.OpenRead(zipFilePath));
            try
            {
                ZipEntry theEntry;
                while ((theEntry = zipStream.GetNextEntry()) != null)
                {
                    if (!IsRelativeEntryName(theEntry.Name))
                    {
                        continue;
                    }

                    var directoryNames = Path.GetDirectoryName(theEntry.Name);
                    var fileName = Path.GetFileName(theEntry.Name);
                    // For 'bin/a.dll' this creates serverFolder + 'bin', and for a top-level
                    // 'a.dll' the empty directory name makes it create serverFolder itself. A
                    // directory entry such as 'bin/' yields an empty file name, so it is created
                    // but nothing is written.
                    Directory.CreateDirectory(serverFolder + directoryNames);

                    if (fileName != string.Empty)
                    {
                        using (var streamWriter = File.Create(serverFolder + theEntry.Name))
                        {
                            var size = 2048;
                            var data = new byte[2048];
                            while (true)
                            {
                                // ZipInputStream reads only the current entry and returns 0 at its
                                // end. This loop therefore copies one entry in 2048-byte chunks
                                // before GetNextEntry moves on.
                                size = zipStream.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                clsEstado.Estado = true;
            }
            finally
            {
                zipStream.Close();
                zipStream.Dispose();
            }

            return clsEstado;
        }

        /// <summary>
        /// Rejects empty names, rooted paths, any name containing a colon, and any name with a '..'
        /// segment split on either slash. So '../x.dll' and 'C:/x.dll' are skipped, while
        /// 'bin/x..dll' is accepted because only whole '..' segments count.
        /// </summary>
        private static bool IsRelativeEntryName(string entryName)
        {
            if (string.IsNullOrEmpty(entryName) || Path.IsPathRooted(entryName) || entryName.IndexOf(':') >= 0)
            {
                return false;
            }

            return !entryName.Split('/', '\\').Any(part => part == "..");
        }

        /// <summary>
        /// Prefers AgrocoopSetup.msi and, when it exists, deletes any setup.exe beside it;
        /// otherwise it uses setup.exe. FileMode.Open throws if the chosen file is missing. The
        /// file is read fully into memory and closed, so the caller gets a MemoryStream at position
        /// 0.
        /// </summary>
        public static Stream DownloadSetup()
        {
            var updateSetupPath = ConfigurationManager.AppSettings["UpdateSetupPath"];
            var setupFilePath = string.Format("{0}\\{1}", updateSetupPath, "AgrocoopSetup.msi");
            if (!File.Exists(setupFilePath))
            {
                setupFilePath = string.Format("{0}\\{1}", updateSetupPath, "setup.exe");

            }
            else if (File.Exists(string.Format("{0}\\{1}", updateSetupPath, "setup.exe")))
            {
                File.Delete(string.Format("{0}\\{1}", updateSetupPath, "setup.exe"));
            }

            if (!string.IsNullOrEmpty(setupFilePath))
            {
                var stream = new FileStream(setupFilePath, FileMode.Open);
                var size = (int)stream.Length;
                var buff = new byte[size];

                var start = 0;
                int read;
                // Read may return fewer bytes than requested, so reading resumes at offset start
                // until it returns 0.
                while ((read = stream.Read(buff, start, size - start)) > 0)
                    start += read;

                stream.Close();

                return new MemoryStream(buff);
            }

            return null;
        }

        /// <summary>
        /// Stops the site first, then the application pool, each only when found by
        /// case-insensitive name and currently Started, committing after each change. The sleep,
        /// which runs before the caller extracts files, is skipped when neither was running or
        /// segundosEspera is not positive.
        /// </summary>
        private static  void StopAppPoolAndService(string nombreSitio, string nombrePool, int segundosEspera) 
        {
            var logger = new Logger();
            using (ServerManager manager = new ServerManager())
            {
                var existeAlgo = false;
                // Sites
                Site site = manager.Sites.FirstOrDefault(s => s.Name.Equals(nombreSitio, StringComparison.OrdinalIgnoreCase));
                //detenemos el sitio...
                if (site != null && site.State == ObjectState.Started)
                {
                    existeAlgo = true;
                    logger.LogInfoMessage("sitio web encontrado");
                    site.Stop();
                    manager.CommitChanges();
                    logger.LogInfoMessage("sitio web parado");
                }
                // ApplicationPools
                ApplicationPool pool = manager.ApplicationPools.FirstOrDefault(p => p.Name.Equals(nombrePool, StringComparison.OrdinalIgnoreCase));
                //detenemos el pool...
                if (pool != null && pool.State == ObjectState.Started)
                {
                    existeAlgo = true;
                    logger.LogInfoMessage("pool encontrada");
                    pool.Stop();
                    manager.CommitChanges();
                    logger.LogInfoMessage("pool parada");
                }

                if (segundosEspera > 0 & existeAlgo == true)
                {
                    logger.LogInfoMessage(string.Format("Esperare {0} segundos", segundosEspera));
                    Thread.Sleep(segundosEspera * 1000);
                }

            }
        }

        /// <summary>
        /// Restarts in reverse order, pool before site, touching each only when found and in the
        /// Stopped state. A site or pool that is absent or already running is left as it is.
        /// </summary>
        private static void StartAppPoolAndService(string nombreSitio, string nombrePool)
        {
            var logger = new Logger();
            using (ServerManager manager = new ServerManager())
            {
                ApplicationPool pool = manager.ApplicationPools.FirstOrDefault(p => p.Name.Equals(nombrePool, StringComparison.OrdinalIgnoreCase));
                //Reiniciamos el pool...
                if (pool != null && pool.State == ObjectState.Stopped)
                {
                    logger.LogInfoMessage("servicio encontrado");
                    pool.Start();
                    manager.CommitChanges();
                    logger.LogInfoMessage("servicio parado");
                }

                Site site = manager.Sites.FirstOrDefault(s => s.Name.Equals(nombreSitio, StringComparison.OrdinalIgnoreCase));
                //reiniciamos el sitio...
                if (site != null && site.State == ObjectState.Stopped)
                {
                    logger.LogInfoMessage("pool encontrada");
                    site.Start();
                    manager.CommitChanges();
                    logger.LogInfoMessage("pool arrancada");
                }
            }
        }
    }
}

using System;
using System.Configuration;
using System.IO;

namespace Globales
{
    /// <summary>
    /// Escribe en el fichero de registro del día, en la carpeta que indica el ajuste LogPath (o en la
    /// carpeta temporal si no hay ninguna).
    /// </summary>
    public class Logger
    {
        private static readonly object bloqueo = new object();

        public void LogInfoMessage(string mensaje)
        {
            Escribe("INFO", mensaje);
        }

        public void LogException(Exception ex)
        {
            Escribe("ERROR", ex.ToString());
        }

        private static void Escribe(string nivel, string mensaje)
        {
            var carpeta = ConfigurationManager.AppSettings["LogPath"];
            if (string.IsNullOrEmpty(carpeta))
            {
                carpeta = Path.GetTempPath();
            }

            lock (bloqueo)
            {
                Directory.CreateDirectory(carpeta);
                File.AppendAllText(Path.Combine(carpeta, string.Format("AgrocoopService_{0:yyyyMMdd}.log", DateTime.Now)),
                    string.Format("{0:HH:mm:ss.fff} {1} {2}{3}", DateTime.Now, nivel, mensaje, Environment.NewLine));
            }
        }
    }
}

using System.Configuration;
using MySqlConnector;

namespace GlobalesServicios
{
    /// <summary>
    /// El estado de una sesión: el servidor elegido, la base de datos de la empresa (CadenaConexio,
    /// "" hasta que se elige una), la auxiliar y el usuario que ha entrado.
    /// </summary>
    public class VariablesServicio
    {
        public string Servidor { get; set; }

        public string CadenaConexio { get; set; }

        public string CadenaConexio_BDAux { get; set; }

        public string UsuarioApp { get; set; }

        public VariablesServicio()
        {
            CadenaConexio = "";
            CadenaConexio_BDAux = "";
        }

        /// <summary>
        /// El nombre de la base de datos de usuarios (CDMelnolix) en cada servidor: el ajuste BDMelnolix.
        /// </summary>
        public static string BDMelnolix
        {
            get { return ConfigurationManager.AppSettings["BDMelnolix"] ?? "CDMelnolix"; }
        }

        /// <summary>
        /// Conexión a una base de datos del servidor elegido (sin base de datos si es null), con el
        /// puerto, el usuario y la contraseña de MariaDB que dan los ajustes BDPuerto, BDUsuario y BDPassword.
        /// </summary>
        public string CadenaConexion(string baseDatos)
        {
            var cadena = new MySqlConnectionStringBuilder
            {
                Server = string.IsNullOrEmpty(Servidor) ? "localhost" : Servidor,
                Port = uint.Parse(ConfigurationManager.AppSettings["BDPuerto"] ?? "3306"),
                UserID = ConfigurationManager.AppSettings["BDUsuario"],
                Password = ConfigurationManager.AppSettings["BDPassword"],
                AllowUserVariables = true,
                ConvertZeroDateTime = true,
                AutoEnlist = false
            };
            if (!string.IsNullOrEmpty(baseDatos))
            {
                cadena.Database = baseDatos;
            }
            return cadena.ConnectionString;
        }
    }
}

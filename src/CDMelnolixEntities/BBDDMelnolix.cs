using AgrocoopEntities;
using Globales;
using GlobalesServicios;

namespace CDMelnolixEntities
{
    public class BBDDMelnolix
    {
        private readonly VariablesServicio Variables;

        public BBDDMelnolix(VariablesServicio variables)
        {
            Variables = variables;
        }

        /// <summary>
        /// Crea la base de datos de usuarios si no existe y las tablas y columnas que le falten; Tag dice
        /// si ha cambiado algo y Mensaje qué.
        /// </summary>
        public ClsEstado<bool> ActualizarBDMelnolix()
        {
            return BBDD.ActualizaEsquema(() =>
            {
                new Entities(Variables.CadenaConexion(null)).Ejecuta(string.Format("CREATE DATABASE IF NOT EXISTS `{0}`", VariablesServicio.BDMelnolix));
                return new Entities(Variables.CadenaConexion(VariablesServicio.BDMelnolix)).ActualizaEsquema(Tabla.TiposDe(typeof(Usuario).Namespace));
            });
        }
    }
}

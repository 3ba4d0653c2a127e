using System;
using System.Collections.Generic;
using System.Linq;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class BBDD
    {
        private readonly VariablesServicio Variables;

        public BBDD(VariablesServicio variables)
        {
            Variables = variables;
        }

        /// <summary>
        /// Crea en la base de datos de la empresa elegida las tablas y columnas que le falten; Tag dice si
        /// ha cambiado algo y Mensaje qué. Después crea de nuevo las vistas: las clases V_... con su SQL.
        /// </summary>
        public ClsEstado<bool> ActualizarEmpresa()
        {
            return ActualizaEsquema(() =>
            {
                var datos = new Entities(Variables.CadenaConexio);
                var cambios = datos.ActualizaEsquema(Tabla.TiposDe(typeof(BBDD).Namespace));
                foreach (var vista in typeof(BBDD).Assembly.GetTypes().Where(t => t.Namespace == typeof(BBDD).Namespace && t.GetField("Sql") != null))
                {
                    datos.Ejecuta(string.Format("CREATE OR REPLACE VIEW `{0}` AS {1}", vista.Name, vista.GetField("Sql").GetValue(null)));
                }
                return cambios;
            });
        }

        public static ClsEstado<bool> ActualizaEsquema(Func<List<string>> actualiza)
        {
            List<string> cambios = null;
            var resultado = ClsEstado<bool>.Intenta(() => (cambios = actualiza()).Count > 0);
            resultado.Mensaje = resultado.Mensaje ?? string.Join("\n", cambios);
            return resultado;
        }
    }
}

using System;
using System.Collections.Generic;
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
        /// ha cambiado algo y Mensaje qué.
        /// </summary>
        public ClsEstado<bool> ActualizarEmpresa()
        {
            return ActualizaEsquema(() => new Entities(Variables.CadenaConexio).ActualizaEsquema(Tabla.TiposDe(typeof(BBDD).Namespace)));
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

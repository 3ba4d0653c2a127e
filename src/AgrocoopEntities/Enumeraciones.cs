/*
 * Builds the fixed rows every company needs and saves any that are missing, checking each one by
 * its key before saving it.
 */
using GlobalesServicios;

namespace AgrocoopEntities
{
    /// <summary>
    /// Las filas fijas que toda empresa tiene.
    /// </summary>
    public static class Enumeraciones
    {
        public static Tipos_secciones[] TiposSecciones()
        {
            // Returns a new array on each call, so callers may change these rows without affecting
            // later calls.
            return new[]
            {
                new Tipos_secciones { Codigo = "ACE", Descripcion = "Aceite" },
                new Tipos_secciones { Codigo = "VIN", Descripcion = "Vino" },
                new Tipos_secciones { Codigo = "FRU", Descripcion = "Fruta" }
            };
        }

        public static Parametros_analisis[] ParametrosFijos()
        {
            return new[]
            {
                new Parametros_analisis { Codigo = 1, Descripcion = "Rendimiento", Tipo_seccion = "ACE", Fijo = true },
                new Parametros_analisis { Codigo = 2, Descripcion = "Acidez", Tipo_seccion = "ACE", Fijo = true },
                new Parametros_analisis { Codigo = 3, Descripcion = "Humedad", Tipo_seccion = "ACE", Fijo = true },
                new Parametros_analisis { Codigo = 4, Descripcion = "Grado", Tipo_seccion = "VIN", Fijo = true },
                new Parametros_analisis { Codigo = 5, Descripcion = "Acidez total", Tipo_seccion = "VIN", Fijo = true }
            };
        }

        /// <summary>
        /// Crea los parámetros de análisis fijos que le falten a la empresa.
        /// </summary>
        public static void GeneraParametrosFijos(Entities db, VariablesServicio variables)
        {
            // Only the analysis parameters are created here, not the section types.
            CreaSiNoExisten(db, ParametrosFijos());
        }

        public static void CreaSiNoExisten(Entities db, params Entidad[] filas)
        {
            foreach (var fila in filas)
            {
                // Existe looks the row up by its key values; if Codigo 1 to 3 are already present,
                // only rows 4 and 5 go on to Guarda.
                if (!db.Existe(fila.GetType(), Tabla.De(fila.GetType()).ValoresClave(fila)))
                {
                    // Guarda opens its own transaction for each row, or joins the caller's
                    // transaction if one is already open through EnTransaccion.
                    db.Guarda(fila);
                }
            }
        }
    }
}

using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace AgrocoopEntities
{
    /// <summary>
    /// Lo que una clase dice de su tabla: el nombre de la clase es el de la tabla, sus propiedades públicas
    /// de tipos simples son las columnas, [Key] marca la clave y cada List de entidades es una tabla hija,
    /// unida por las columnas que nombra su [ForeignKey] o, si no tiene, por las de la clave del padre.
    /// </summary>
    public class Tabla
    {
        private static readonly ConcurrentDictionary<Type, Tabla> tablas = new ConcurrentDictionary<Type, Tabla>();

        public Type Tipo { get; private set; }

        public string Nombre { get { return Tipo.Name; } }

        public List<PropertyInfo> Columnas { get; private set; }

        public List<PropertyInfo> Claves { get; private set; }

        public List<PropertyInfo> Hijos { get; private set; }

        public static Tabla De(Type tipo)
        {
            return tablas.GetOrAdd(tipo, t =>
            {
                var propiedades = t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToList();
                return new Tabla
                {
                    Tipo = t,
                    Columnas = propiedades.Where(p => EsSimple(p.PropertyType)).ToList(),
                    Claves = propiedades.Where(p => p.IsDefined(typeof(KeyAttribute), true)).ToList(),
                    Hijos = propiedades.Where(p => TipoHijo(p) != null).ToList()
                };
            });
        }

        public static bool EsSimple(Type tipo)
        {
            var t = Nullable.GetUnderlyingType(tipo) ?? tipo;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(Guid) || t == typeof(byte[]) || t == typeof(TimeSpan);
        }

        /// <summary>
        /// El tipo de las entidades de una propiedad List de entidades; null si no lo es.
        /// </summary>
        public static Type TipoHijo(PropertyInfo propiedad)
        {
            var t = propiedad.PropertyType;
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && typeof(Entidad).IsAssignableFrom(t.GetGenericArguments()[0])
                ? t.GetGenericArguments()[0] : null;
        }

        /// <summary>
        /// Las columnas de la tabla hija que guardan la clave de esta tabla, en el orden de la clave.
        /// </summary>
        public List<string> ColumnasHijo(PropertyInfo hijo)
        {
            var fk = hijo.GetCustomAttribute<ForeignKeyAttribute>();
            return fk != null ? fk.Name.Split(',').Select(c => c.Trim()).ToList() : Claves.Select(c => c.Name).ToList();
        }

        public object[] ValoresClave(object entidad)
        {
            return Claves.Select(c => c.GetValue(entidad)).ToArray();
        }

        public PropertyInfo Columna(string nombre)
        {
            return Columnas.FirstOrDefault(c => string.Equals(c.Name, nombre, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// WHERE de la clave (o de las columnas dadas), con sus valores como parámetros desde @p{primero}.
        /// </summary>
        public static string Filtro(IEnumerable<string> columnas, int primero = 0)
        {
            return string.Join(" AND ", columnas.Select((c, i) => string.Format("`{0}` = @p{1}", c, primero + i)));
        }

        public string TipoSql(PropertyInfo columna)
        {
            var esClave = Claves.Contains(columna);
            var t = Nullable.GetUnderlyingType(columna.PropertyType) ?? columna.PropertyType;
            string tipo;
            if (t == typeof(string)) tipo = esClave ? "varchar(191)" : "longtext";
            else if (t == typeof(bool)) tipo = "tinyint(1)";
            else if (t == typeof(byte)) tipo = "tinyint unsigned";
            else if (t == typeof(sbyte)) tipo = "tinyint";
            else if (t == typeof(short)) tipo = "smallint";
            else if (t == typeof(long)) tipo = "bigint";
            else if (t == typeof(decimal)) tipo = "decimal(28,8)";
            else if (t == typeof(float)) tipo = "float";
            else if (t == typeof(double)) tipo = "double";
            else if (t == typeof(DateTime)) tipo = "datetime(3)";
            else if (t == typeof(TimeSpan)) tipo = "time";
            else if (t == typeof(Guid)) tipo = "char(36)";
            else if (t == typeof(byte[])) tipo = "longblob";
            else if (t == typeof(char)) tipo = "char(1)";
            else tipo = "int";
            var nulo = !esClave && (t != columna.PropertyType || !columna.PropertyType.IsValueType);
            return tipo + (nulo ? " NULL" : " NOT NULL");
        }

        /// <summary>
        /// Un valor leído de la base de datos, en el tipo de la propiedad que lo recibe.
        /// </summary>
        public static object Convierte(object valor, Type destino)
        {
            if (valor == null || valor is DBNull)
            {
                return null;
            }

            var t = Nullable.GetUnderlyingType(destino) ?? destino;
            if (t.IsInstanceOfType(valor))
            {
                return valor;
            }
            if (t == typeof(Guid))
            {
                return valor is byte[] ? new Guid((byte[])valor) : Guid.Parse(valor.ToString());
            }
            if (t.IsEnum)
            {
                return Enum.ToObject(t, Convert.ChangeType(valor, Enum.GetUnderlyingType(t), CultureInfo.InvariantCulture));
            }
            if (t == typeof(char))
            {
                return valor.ToString().FirstOrDefault();
            }
            return Convert.ChangeType(valor, t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Las columnas de otras tablas que guardan la clave de esta: las llamadas Fk_x, donde x es el nombre
        /// de esta tabla o, si ninguna se llama así, el comienzo del nombre más corto que empieza por x.
        /// </summary>
        public List<Tuple<Type, string>> Referencias()
        {
            var tipos = TiposDe(Tipo.Namespace);
            return tipos.SelectMany(t => De(t).Columnas.Where(c => c.Name.StartsWith("Fk_", StringComparison.OrdinalIgnoreCase))
                    .Where(c => tipos.Where(r => r.Name.StartsWith(c.Name.Substring(3), StringComparison.OrdinalIgnoreCase))
                        .OrderBy(r => r.Name.Length).FirstOrDefault() == Tipo)
                    .Select(c => Tuple.Create(t, c.Name)))
                .ToList();
        }

        /// <summary>
        /// Los tipos de las tablas de un espacio de nombres: las entidades que no son vistas (V_...).
        /// </summary>
        public static List<Type> TiposDe(string espacioNombres)
        {
            return typeof(Tabla).Assembly.GetTypes()
                .Where(t => t.Namespace == espacioNombres && typeof(Entidad).IsAssignableFrom(t) && !t.IsAbstract && !t.Name.StartsWith("V_"))
                .ToList();
        }
    }
}

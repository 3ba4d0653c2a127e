using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopDataDTOs;
using MySqlConnector;

namespace AgrocoopEntities
{
    /// <summary>
    /// La capa de datos: una base de datos de MariaDB, a la que llega con la cadena de conexión con que
    /// se crea. Los valores de cada SQL van como parámetros @p0, @p1, ... en el orden en que se dan.
    /// </summary>
    public class Entities
    {
        /// <summary>
        /// Filas de cada página, en todas las búsquedas paginadas del programa; las páginas cuentan desde 0.
        /// </summary>
        public const int RegistrosPagina = 100;

        private MySqlConnection conexion;
        private MySqlTransaction transaccion;

        private readonly string cadenaConexion;

        public Entities(string cadenaConexion)
        {
            if (string.IsNullOrEmpty(cadenaConexion))
            {
                throw new ArgumentException("No se ha elegido ninguna base de datos", "cadenaConexion");
            }
            this.cadenaConexion = cadenaConexion;
        }

        public IEnumerable<Denom_origen_variedad_limites> Denom_origen_variedad_limites
        {
            get { return Lista<Denom_origen_variedad_limites>(); }
        }

        private MySqlConnection Abre()
        {
            var nueva = new MySqlConnection(cadenaConexion);
            nueva.Open();
            return nueva;
        }

        /// <summary>
        /// Ejecuta la acción en una transacción: todo o nada. Sin confirmar, deshace lo hecho al acabar.
        /// Dentro de otra transacción, forma parte de ella.
        /// </summary>
        public void EnTransaccion(Action accion, bool confirmar = true)
        {
            if (transaccion != null)
            {
                accion();
                return;
            }

            using (var nueva = Abre())
            using (var tr = nueva.BeginTransaction())
            {
                conexion = nueva;
                transaccion = tr;
                try
                {
                    accion();
                    if (confirmar)
                    {
                        tr.Commit();
                    }
                }
                finally
                {
                    conexion = null;
                    transaccion = null;
                }
            }
        }

        private T Usa<T>(string sql, object[] valores, Func<MySqlCommand, T> funcion)
        {
            var propia = conexion == null;
            var con = conexion ?? Abre();
            try
            {
                using (var cmd = new MySqlCommand(sql, con, transaccion))
                {
                    for (var i = 0; i < valores.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
                    }
                    return funcion(cmd);
                }
            }
            finally
            {
                if (propia)
                {
                    con.Dispose();
                }
            }
        }

        public DataSet TornaDataSet(string sql, params object[] valores)
        {
            return Usa(sql, valores, cmd =>
            {
                var ds = new DataSet();
                new MySqlDataAdapter(cmd).Fill(ds);
                return ds;
            });
        }

        public DataTable TornaDataTable(string sql, params object[] valores)
        {
            return Usa(sql, valores, cmd =>
            {
                var dt = new DataTable("Table");
                new MySqlDataAdapter(cmd).Fill(dt);
                return dt;
            });
        }

        public int Ejecuta(string sql, params object[] valores)
        {
            return Usa(sql, valores, cmd => cmd.ExecuteNonQuery());
        }

        public object Escalar(string sql, params object[] valores)
        {
            var valor = Usa(sql, valores, cmd => cmd.ExecuteScalar());
            return valor is DBNull ? null : valor;
        }

        /// <summary>
        /// Las filas de la consulta, cada una en un objeto de la clase dada: cada columna en la propiedad
        /// de su nombre. Una entidad leída queda Unchanged.
        /// </summary>
        public IList Consulta(Type tipo, string sql, params object[] valores)
        {
            return Usa(sql, valores, cmd =>
            {
                var lista = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(tipo));
                var tabla = Tabla.De(tipo);
                using (var reader = cmd.ExecuteReader())
                {
                    var columnas = Enumerable.Range(0, reader.FieldCount).Select(i => tabla.Columna(reader.GetName(i))).ToArray();
                    while (reader.Read())
                    {
                        var fila = Activator.CreateInstance(tipo);
                        for (var i = 0; i < columnas.Length; i++)
                        {
                            var valor = columnas[i] == null ? null : Tabla.Convierte(reader.GetValue(i), columnas[i].PropertyType);
                            if (valor != null)
                            {
                                columnas[i].SetValue(fila, valor);
                            }
                        }
                        if (fila is Entidad)
                        {
                            ((Entidad)fila).ChangeTracker.State = ObjectState.Unchanged;
                        }
                        lista.Add(fila);
                    }
                }
                return lista;
            });
        }

        public List<T> Consulta<T>(string sql, params object[] valores)
        {
            return Consulta(typeof(T), sql, valores).Cast<T>().ToList();
        }

        /// <summary>
        /// Las filas de la tabla de la clase que cumplen el WHERE dado (todas, sin él).
        /// </summary>
        public IList Lista(Type tipo, string sqlWhere, params object[] valores)
        {
            return Consulta(tipo, string.Format("SELECT * FROM `{0}`{1}", tipo.Name, string.IsNullOrWhiteSpace(sqlWhere) ? "" : " WHERE " + sqlWhere), valores);
        }

        public List<T> Lista<T>(string sqlWhere = null, params object[] valores)
        {
            return Lista(typeof(T), sqlWhere, valores).Cast<T>().ToList();
        }

        /// <summary>
        /// Las condiciones dadas unidas con AND; las vacías no cuentan.
        /// </summary>
        public static string Where(params string[] condiciones)
        {
            return string.Join(" AND ", condiciones.Where(c => !string.IsNullOrWhiteSpace(c)).Select(c => "(" + c + ")"));
        }

        /// <summary>
        /// La columna ("tabla.columna" si hace falta) tiene uno de tantos valores, dados como parámetros desde @p{primero};
        /// nunca, sin valores.
        /// </summary>
        public static string In(string columna, int cuantos, int primero = 0)
        {
            return cuantos == 0 ? "1 = 0" : string.Format("`{0}` IN ({1})", columna.Replace(".", "`.`"), string.Join(", ", Enumerable.Range(primero, cuantos).Select(i => "@p" + i)));
        }

        /// <summary>
        /// Las condiciones (SQL con {0} por el valor, y el valor) cuyo valor no es null ni una lista vacía, unidas
        /// con AND; el valor (o los de la lista) se añade a los valores como parámetro.
        /// </summary>
        public static string Condiciones(List<object> valores, params object[] sqlValor)
        {
            var partes = new List<string> { "1 = 1" };
            for (var i = 0; i < sqlValor.Length; i += 2)
            {
                var lista = sqlValor[i + 1] as IList ?? new[] { sqlValor[i + 1] };
                if (sqlValor[i + 1] != null && lista.Count > 0)
                {
                    partes.Add(string.Format((string)sqlValor[i], string.Join(", ", Enumerable.Range(valores.Count, lista.Count).Select(n => "@p" + n))));
                    valores.AddRange(lista.Cast<object>());
                }
            }
            return string.Join(" AND ", partes);
        }

        /// <summary>
        /// Las filas de la tabla cuya columna tiene uno de los valores dados.
        /// </summary>
        public List<T> ListaEn<T>(string columna, IEnumerable valores)
        {
            var lista = valores.Cast<object>().ToArray();
            return Lista<T>(In(columna, lista.Length), lista);
        }

        private static readonly string[] Operadores = { "{0} = {1}", "{0} <> {1}", "{0} < {1}", "{0} <= {1}", "{0} > {1}", "{0} >= {1}", "{0} LIKE CONCAT('%', {1}, '%')" };

        /// <summary>
        /// Las filas de la consulta que cumplen todas las condiciones: cada una compara su columna (entre
        /// comillas) con su valor, que se añade a los valores como parámetro.
        /// </summary>
        public static string Filtra(string sql, IEnumerable<Condicion> condiciones, List<object> valores)
        {
            var filtros = (condiciones ?? Enumerable.Empty<Condicion>()).Where(c => c != null && !string.IsNullOrEmpty(c.Campo)).Select(c =>
            {
                valores.Add(c.Valor);
                return string.Format(Operadores[(int)c.Operador], "`" + c.Campo.Replace("`", "``") + "`", "@p" + (valores.Count - 1));
            }).ToList();
            return string.Format("SELECT * FROM ({0}) AS `filtrada` WHERE {1}", sql, filtros.Count == 0 ? "1 = 1" : string.Join(" AND ", filtros));
        }

        /// <summary>
        /// La página nPag (desde 0) de las filas de la tabla que cumplen el WHERE, por orden de clave.
        /// </summary>
        public IList Pagina(Type tipo, int nPag, string sqlWhere, params object[] valores)
        {
            return Lista(tipo, (string.IsNullOrWhiteSpace(sqlWhere) ? "1 = 1" : sqlWhere) + string.Format(" ORDER BY {0} LIMIT {1} OFFSET {2}",
                string.Join(", ", Tabla.De(tipo).Claves.Select(c => "`" + c.Name + "`")), RegistrosPagina, nPag * RegistrosPagina), valores);
        }

        public int NumPaginas(Type tipo, string sqlWhere, params object[] valores)
        {
            return Paginas(Escalar(string.Format("SELECT COUNT(*) FROM `{0}`{1}", tipo.Name, string.IsNullOrWhiteSpace(sqlWhere) ? "" : " WHERE " + sqlWhere), valores));
        }

        /// <summary>
        /// Cuántas páginas llenan esas filas.
        /// </summary>
        public static int Paginas(object filas)
        {
            return (int)((Convert.ToInt64(filas) + RegistrosPagina - 1) / RegistrosPagina);
        }

        public Entidad Busca(Type tipo, params object[] claves)
        {
            var tabla = Tabla.De(tipo);
            return Lista(tipo, Tabla.Filtro(tabla.Claves.Select(c => c.Name)), claves).Cast<Entidad>().FirstOrDefault();
        }

        public T Busca<T>(params object[] claves) where T : Entidad
        {
            return (T)Busca(typeof(T), claves);
        }

        public bool Existe(Type tipo, params object[] claves)
        {
            var tabla = Tabla.De(tipo);
            return Escalar(string.Format("SELECT 1 FROM `{0}` WHERE {1} LIMIT 1", tabla.Nombre, Tabla.Filtro(tabla.Claves.Select(c => c.Name))), claves) != null;
        }

        /// <summary>
        /// Llena las tablas hijas de la entidad (las líneas de una cabecera, los lotes de una línea, ...)
        /// hasta los niveles dados, y pone en cada hija la referencia a su padre si tiene una. Con nombres,
        /// en el primer nivel solo llena las tablas hijas que se nombran.
        /// </summary>
        public void CargaHijos(Entidad entidad, int niveles = int.MaxValue, ICollection<string> nombres = null)
        {
            if (entidad == null || niveles <= 0)
            {
                return;
            }

            var tabla = Tabla.De(entidad.GetType());
            foreach (var hijo in tabla.Hijos.Where(h => nombres == null || nombres.Contains(h.Name)))
            {
                var tipoHijo = Tabla.TipoHijo(hijo);
                var hijos = Lista(tipoHijo, Tabla.Filtro(tabla.ColumnasHijo(hijo)), tabla.ValoresClave(entidad));
                var padre = tipoHijo.GetProperties().FirstOrDefault(p => p.PropertyType == tabla.Tipo && p.CanWrite);
                foreach (Entidad fila in hijos)
                {
                    if (padre != null)
                    {
                        padre.SetValue(fila, entidad);
                    }
                    CargaHijos(fila, niveles - 1);
                }
                hijo.SetValue(entidad, hijos);
            }
        }

        /// <summary>
        /// Guarda la entidad y sus tablas hijas según el estado de cada una (inserta, actualiza o borra;
        /// al borrar, también sus hijas), en una transacción. Después quedan Unchanged, y las borradas
        /// salen de la lista de su padre.
        /// </summary>
        public void Guarda(Entidad entidad)
        {
            EnTransaccion(() => GuardaEntidad(entidad));
        }

        private void GuardaEntidad(Entidad entidad)
        {
            var tabla = Tabla.De(entidad.GetType());
            var estado = entidad.ChangeTracker.State;
            var claves = tabla.Claves.Select(c => c.Name).ToList();

            if (estado == ObjectState.Deleted)
            {
                CargaHijos(entidad, 1);
                foreach (var hijo in tabla.Hijos)
                {
                    foreach (Entidad fila in (IList)hijo.GetValue(entidad))
                    {
                        fila.ChangeTracker.State = ObjectState.Deleted;
                    }
                }
                GuardaHijos(entidad, tabla);
                Ejecuta(string.Format("DELETE FROM `{0}` WHERE {1}", tabla.Nombre, Tabla.Filtro(claves)), tabla.ValoresClave(entidad));
                return;
            }

            if (estado == ObjectState.Added)
            {
                Ejecuta(string.Format("INSERT INTO `{0}` ({1}) VALUES ({2})", tabla.Nombre,
                    string.Join(", ", tabla.Columnas.Select(c => "`" + c.Name + "`")),
                    string.Join(", ", tabla.Columnas.Select((c, i) => "@p" + i))),
                    tabla.Columnas.Select(c => c.GetValue(entidad)).ToArray());
            }
            else if (estado == ObjectState.Modified)
            {
                var resto = tabla.Columnas.Where(c => !tabla.Claves.Contains(c)).ToList();
                Ejecuta(string.Format("UPDATE `{0}` SET {1} WHERE {2}", tabla.Nombre,
                    string.Join(", ", resto.Select((c, i) => string.Format("`{0}` = @p{1}", c.Name, i))), Tabla.Filtro(claves, resto.Count)),
                    resto.Select(c => c.GetValue(entidad)).Concat(tabla.ValoresClave(entidad)).ToArray());
            }

            GuardaHijos(entidad, tabla);
            entidad.ChangeTracker.State = ObjectState.Unchanged;
        }

        private void GuardaHijos(Entidad entidad, Tabla tabla)
        {
            foreach (var hijo in tabla.Hijos)
            {
                var hijos = (IList)hijo.GetValue(entidad);
                if (hijos == null)
                {
                    continue;
                }

                var columnas = tabla.ColumnasHijo(hijo);
                var valores = tabla.ValoresClave(entidad);
                var tablaHijo = Tabla.De(Tabla.TipoHijo(hijo));
                foreach (Entidad fila in hijos.Cast<Entidad>().ToList())
                {
                    for (var i = 0; i < columnas.Count; i++)
                    {
                        tablaHijo.Columna(columnas[i]).SetValue(fila, valores[i]);
                    }
                    var borrada = fila.ChangeTracker.State == ObjectState.Deleted;
                    GuardaEntidad(fila);
                    if (borrada)
                    {
                        hijos.Remove(fila);
                    }
                }
            }
        }

        /// <summary>
        /// Crea en la base de datos las tablas de las clases que le faltan y, en las que ya están, las
        /// columnas que les faltan. Devuelve lo que ha hecho.
        /// </summary>
        public List<string> ActualizaEsquema(IEnumerable<Type> tipos)
        {
            var cambios = new List<string>();
            var existentes = Consulta<ColumnaExistente>("SELECT TABLE_NAME AS Tabla, COLUMN_NAME AS Columna FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE()")
                .ToLookup(c => c.Tabla, c => c.Columna, StringComparer.OrdinalIgnoreCase);
            foreach (var tabla in tipos.Select(Tabla.De))
            {
                if (!existentes.Contains(tabla.Nombre))
                {
                    Ejecuta(string.Format("CREATE TABLE `{0}` ({1}, PRIMARY KEY ({2}))", tabla.Nombre,
                        string.Join(", ", tabla.Columnas.Select(c => string.Format("`{0}` {1}", c.Name, tabla.TipoSql(c)))),
                        string.Join(", ", tabla.Claves.Select(c => "`" + c.Name + "`"))));
                    cambios.Add(string.Format("Tabla {0} creada", tabla.Nombre));
                    continue;
                }

                foreach (var columna in tabla.Columnas.Where(c => !existentes[tabla.Nombre].Contains(c.Name, StringComparer.OrdinalIgnoreCase)))
                {
                    Ejecuta(string.Format("ALTER TABLE `{0}` ADD COLUMN `{1}` {2}", tabla.Nombre, columna.Name, tabla.TipoSql(columna)));
                    cambios.Add(string.Format("Columna {0}.{1} creada", tabla.Nombre, columna.Name));
                }
            }
            return cambios;
        }

        private class ColumnaExistente
        {
            public string Tabla { get; set; }

            public string Columna { get; set; }
        }
    }
}

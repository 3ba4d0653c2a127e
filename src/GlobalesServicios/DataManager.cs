/*
 * General calls on the database of the chosen company. Each read of db builds a new Entities from
 * Variables.CadenaConexio, so SetDatabase must run before any query, and methods that need one
 * connection for several steps keep it in a local. The parameter methods read the first Parametro
 * row and, when saving, create one with Codigo 1 if none exists. The free SQL methods pass the
 * caller's text through unchanged. The search methods build their WHERE in Busqueda from the
 * table's columns, with the search text bound as @p0 and wrapped in %.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopEntities;
using Globales;

namespace GlobalesServicios
{
    /// <summary>
    /// Las llamadas generales sobre la base de datos de la empresa elegida.
    /// </summary>
    public partial class DataManager
    {
        public VariablesServicio Variables { get; set; }

        public DataManager(VariablesServicio variables)
        {
            Variables = variables;
        }

        private Entities db
        {
            // Every use returns a fresh Entities, so two uses of db in one method may not share a
            // connection or transaction.
            get { return new Entities(Variables.CadenaConexio); }
        }

        public void SetDatabase(string BaseDades)
        {
            Variables.CadenaConexio = Variables.CadenaConexion(BaseDades);
        }

        public void SetDatabase_BDAux(string BaseDades_BDAux)
        {
            Variables.CadenaConexio_BDAux = Variables.CadenaConexion(BaseDades_BDAux);
        }

        public void Tipos_secciones_CreaSiNoExisten()
        {
            Enumeraciones.CreaSiNoExisten(db, Enumeraciones.TiposSecciones());
        }

        /// <summary>
        /// La fila de parámetros de la empresa; null si aún no tiene.
        /// </summary>
        public Parametro Parametros_RefrescaParametros()
        {
            return db.Lista<Parametro>().FirstOrDefault();
        }

        public DateTime? Parametros_GetFechaActualizacionBD()
        {
            var parametro = Parametros_RefrescaParametros();
            return parametro == null ? null : parametro.Fecha_actualizacion_bd;
        }

        public void Parametros_UpdateFechaActualizacionBD(DateTime fecha)
        {
            // With no parameter row yet, a new one with Codigo 1 is built and saved instead.
            var parametro = Parametros_RefrescaParametros() ?? new Parametro { Codigo = 1 };
            // A row read back as Unchanged is marked Modified before the field changes, so Guarda
            // saves it as an update; a new row keeps its own state.
            if (parametro.ChangeTracker.State == ObjectState.Unchanged)
            {
                parametro.ChangeTracker.State = ObjectState.Modified;
            }
            parametro.Fecha_actualizacion_bd = fecha;
            db.Guarda(parametro);
        }

        #region SQL libre

        public DataSet TornaDataSetConsulta(string Sql)
        {
            return db.TornaDataSet(Sql);
        }

        public DataTable TornaDataTableConsulta(string Sql)
        {
            return db.TornaDataTable(Sql);
        }

        public int EjecutarSql(string Sql)
        {
            return db.Ejecuta(Sql);
        }

        /// <summary>
        /// Todas las sentencias o ninguna, en una transacción.
        /// </summary>
        public ClsEstado<DBNull> EjecutarVariosSql(string[] sqls)
        {
            return ClsEstado<DBNull>.Intenta(() =>
            {
                // The transaction and every Ejecuta inside it must run on this same Entities, so
                // db is read only once.
                var datos = db;
                datos.EnTransaccion(() =>
                {
                    foreach (var sql in sqls)
                    {
                        datos.Ejecuta(sql);
                    }
                });
                return DBNull.Value;
            });
        }

        /// <summary>
        /// La tabla que devuelve la consulta, en el ObjGlobal, o el error en Estado y Mensaje. En
        /// simulación, lo que la sentencia cambie se deshace.
        /// </summary>
        public ObjGlobal ObjGlobalConsultaSql(string Sql, bool Simulacion)
        {
            var resultado = new ObjGlobal();
            try
            {
                var datos = db;
                DataTable tabla = null;
                // The second argument is true only when not simulating, so in simulation what the
                // query changed is undone.
                datos.EnTransaccion(() => tabla = datos.TornaDataTable(Sql), !Simulacion);
                resultado.Serializa(tabla);
                resultado.Estado = true;
            }
            catch (Exception ex)
            {
                resultado.Mensaje = ex.Message;
                resultado.AddException(ex);
            }
            return resultado;
        }

        #endregion

        #region Búsqueda general

        /// <summary>
        /// Las filas de la tabla en que alguna columna contiene el texto, y que cumplen SqlAND.
        /// </summary>
        public DataSet TornaDataSetBusquedaGeneral(string BusquedaGeneral, string NombreTabla, string SqlAND)
        {
            var datos = db;
            // The text becomes @p0 with % on both sides, so "ajo" is bound as "%ajo%" and matches
            // any column containing it.
            return datos.TornaDataSet(string.Format("SELECT * FROM `{0}` WHERE {1}", NombreTabla, Busqueda(datos, NombreTabla, BusquedaGeneral, SqlAND)), "%" + BusquedaGeneral + "%");
        }

        public DataSet TornaDataSetBusquedaGeneralPaginada(string BusquedaGeneral, string NombreTabla, string SqlAND, string Orden, int npag)
        {
            var datos = db;
            // An empty Orden sorts by the first column. npag counts from zero: page 2 skips 2 *
            // RegistrosPagina rows.
            return datos.TornaDataSet(string.Format("SELECT * FROM `{0}` WHERE {1} ORDER BY {2} LIMIT {3} OFFSET {4}", NombreTabla, Busqueda(datos, NombreTabla, BusquedaGeneral, SqlAND),
                string.IsNullOrWhiteSpace(Orden) ? "1" : Orden, Entities.RegistrosPagina, npag * Entities.RegistrosPagina), "%" + BusquedaGeneral + "%");
        }

        public int TornaDataSetBusquedaGeneralNPags(string BusquedaGeneral, string NombreTabla, string SqlAND)
        {
            var datos = db;
            // Same WHERE and @p0 as the paginated query, so the page count matches the pages it
            // returns.
            return Entities.Paginas(datos.Escalar(string.Format("SELECT COUNT(*) FROM `{0}` WHERE {1}", NombreTabla, Busqueda(datos, NombreTabla, BusquedaGeneral, SqlAND)), "%" + BusquedaGeneral + "%"));
        }

        public DataSet TornaDataSetCamposTabla(string NombreTabla)
        {
            return db.TornaDataSet("SELECT COLUMN_NAME AS Campo, DATA_TYPE AS Tipo, IS_NULLABLE AS Nulo FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @p0 ORDER BY ORDINAL_POSITION", NombreTabla);
        }

        /// <summary>
        /// El WHERE de una búsqueda: alguna columna de texto, número o fecha de la tabla es como @p0 (si
        /// hay texto que buscar), y el SQL dado.
        /// </summary>
        internal static string Busqueda(Entities datos, string tabla, string texto, string sqlAnd)
        {
            // Blob and binary columns are left out; each other column becomes "`column` LIKE @p0".
            var columnas = datos.TornaDataTable("SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @p0 AND DATA_TYPE NOT LIKE '%blob' AND DATA_TYPE NOT LIKE '%binary'", tabla)
                .Rows.Cast<DataRow>().Select(r => string.Format("`{0}` LIKE @p0", r[0]));
            // With no text the column part is null, so only sqlAnd filters; when Where returns "",
            // "1 = 1" keeps the WHERE clause valid.
            var where = Entities.Where(string.IsNullOrEmpty(texto) ? null : string.Join(" OR ", columnas), sqlAnd);
            return where == "" ? "1 = 1" : where;
        }

        #endregion
    }
}

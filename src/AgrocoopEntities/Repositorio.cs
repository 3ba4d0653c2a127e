using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopDataDTOs;
using Globales;
using Globales.ClasesGlobales.Documentos;
using GlobalesServicios;

namespace AgrocoopEntities
{
    /// <summary>
    /// Lo que todo repositorio tiene: la base de datos y las variables de la sesión.
    /// </summary>
    public class Repositorio
    {
        protected Entities db;

        protected VariablesServicio Variables;

        public Repositorio(Entities db, VariablesServicio variables)
        {
            this.db = db;
            Variables = variables;
        }

        /// <summary>
        /// Un listado: las filas de la consulta (con sus valores) que cumplen las condiciones, en una tabla
        /// con el nombre del listado.
        /// </summary>
        public DataSet Listado(string nombre, string sql, IEnumerable<Condicion> condiciones, params object[] valores)
        {
            var todos = valores.ToList();
            var ds = db.TornaDataSet(Entities.Filtra(sql, condiciones, todos), todos.ToArray());
            ds.Tables[0].TableName = nombre;
            return ds;
        }

        /// <summary>
        /// Las filas de la tabla o consulta (t) con los nombres de la persona y del artículo a que apuntan (Persona, Articulo).
        /// </summary>
        public static string ConNombres(string desde)
        {
            return "SELECT t.*, p.`Descripcion` AS `Persona`, a.`Descripcion` AS `Articulo` FROM " + desde
                + " t LEFT JOIN `Persona` p ON p.`Codigo` = t.`Fk_persona` LEFT JOIN `Articulo` a ON a.`Codigo` = t.`Fk_articulo`";
        }

        /// <summary>
        /// Las líneas de los documentos de la tabla, con nombres, que cumplen las condiciones; con sumasPor, sus
        /// cantidades e importes sumados por esas columnas.
        /// </summary>
        public DataSet ListadoLineas(string nombre, string documento, IEnumerable<Condicion> condiciones, string sumasPor = null)
        {
            return ListadoSuma(nombre, ConNombres(V_LineasDocumento.DeTabla), condiciones, sumasPor, documento);
        }

        /// <summary>
        /// Las filas de la consulta (con sus valores) que cumplen las condiciones; con sumasPor, sus cantidades
        /// e importes sumados después por esas columnas.
        /// </summary>
        public DataSet ListadoSuma(string nombre, string sql, IEnumerable<Condicion> condiciones, string sumasPor, params object[] valores)
        {
            var todos = valores.ToList();
            var filas = Entities.Filtra(sql, condiciones, todos);
            return Listado(nombre, sumasPor == null ? filas : Suma(filas, sumasPor), null, todos.ToArray());
        }

        public const string PorDocumento = "`Serie`, `Numero`, `Fecha`, `Fk_persona`, `Persona`";

        public const string PorPersona = "`Fk_persona`, `Persona`";

        public const string PorArticulo = "`Fecha`, `Fk_articulo`, `Articulo`";

        /// <summary>
        /// Las líneas, con nombres, de esos documentos de la tabla (@p0) o de las filas dadas.
        /// </summary>
        public DataSet ActaMuestras(string nombre, List<SerieNumero> seriesNumeros, string documento, string desde = V_LineasDocumento.DeTabla)
        {
            return Listado(nombre, ConNombres(desde) + " WHERE 1 = 0" + string.Concat(seriesNumeros.Select((s, i) => string.Format(" OR (t.`Serie`, t.`Numero`) = (@p{0}, @p{1})", 2 * i + 1, 2 * i + 2))),
                null, new object[] { documento }.Concat(seriesNumeros.SelectMany(s => new object[] { s.Serie, s.Numero })).ToArray());
        }

        /// <summary>
        /// La Cantidad y el Importe de las filas de la consulta sumados por esas columnas.
        /// </summary>
        private static string Suma(string sql, string columnas)
        {
            return string.Format("SELECT {1}, SUM(`Cantidad`) AS `Cantidad`, SUM(`Importe`) AS `Importe` FROM ({0}) AS `v` GROUP BY {1}", sql, columnas);
        }

        /// <summary>
        /// Código y descripción de las filas de la tabla que cumplen el WHERE, por descripción.
        /// </summary>
        protected List<C> Combo<C>(string tabla, string sqlWhere, params object[] valores)
        {
            return db.Consulta<C>(string.Format("SELECT `Codigo`, `Descripcion` FROM `{0}` WHERE {1} ORDER BY `Descripcion`", tabla, sqlWhere), valores);
        }

        /// <summary>
        /// Guarda todas las entidades, cada una con sus tablas hijas según su estado, o ninguna; Tag es lo dado.
        /// </summary>
        protected ClsEstado<R> GuardaTodo<R>(IEnumerable<Entidad> entidades, R tag)
        {
            return ClsEstado<R>.Intenta(() =>
            {
                db.EnTransaccion(() =>
                {
                    foreach (var entidad in entidades)
                    {
                        db.Guarda(entidad);
                    }
                });
                return tag;
            });
        }
    }

    /// <summary>
    /// Lo que sirve a toda entidad: saber si existe por su clave y leerla por su código de importación
    /// (Aux_codigo).
    /// </summary>
    public class Repositorio<T> : Repositorio where T : Entidad
    {
        public Repositorio(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool Existe(params object[] claves)
        {
            return db.Existe(typeof(T), claves);
        }

        public bool ExistsCodigo(object codigo)
        {
            return Existe(codigo);
        }

        public T GetByAuxCodigo(object auxCodigo)
        {
            return db.Lista<T>("`Aux_codigo` = @p0", auxCodigo).FirstOrDefault();
        }

        public T GetById(params object[] claves)
        {
            return db.Busca<T>(claves);
        }

        /// <summary>
        /// La entidad de esa clave con todas sus tablas hijas (líneas, lotes, ...).
        /// </summary>
        public T GetByIdIncludes(params object[] claves)
        {
            var entidad = db.Busca<T>(claves);
            db.CargaHijos(entidad);
            return entidad;
        }

        /// <summary>
        /// La primera que cumple el WHERE, con sus tablas hijas hasta esos niveles.
        /// </summary>
        protected T Primera(int niveles, string sqlWhere, params object[] valores)
        {
            var entidad = db.Lista<T>(sqlWhere, valores).FirstOrDefault();
            db.CargaHijos(entidad, niveles);
            return entidad;
        }

        protected List<T> ConHijos(List<T> lista)
        {
            lista.ForEach(e => db.CargaHijos(e));
            return lista;
        }

        /// <summary>
        /// Las entidades de esas claves (de una sola columna).
        /// </summary>
        public List<T> GetByIds(IEnumerable claves)
        {
            return db.ListaEn<T>(Tabla.De(typeof(T)).Claves[0].Name, claves);
        }

        /// <summary>
        /// Las líneas de un documento, por su número de línea.
        /// </summary>
        public List<T> GetBySerieNumero(string serie, long numero)
        {
            return db.Lista<T>("`Serie` = @p0 AND `Numero` = @p1 ORDER BY `Linea`", serie, numero);
        }

        public T GetBySerieNumeroLinea(string serie, long numero, short linea)
        {
            return db.Lista<T>("`Serie` = @p0 AND `Numero` = @p1 AND `Linea` = @p2", serie, numero, linea).FirstOrDefault();
        }

        /// <summary>
        /// Cambia las filas que cumplen el WHERE por las dadas, pasadas por asigna; todo o nada.
        /// </summary>
        protected ClsEstado<T> Reemplaza(string sqlWhere, object[] valores, IEnumerable<T> filas, Action<T> asigna)
        {
            var todas = db.Lista<T>(sqlWhere, valores);
            todas.ForEach(f => f.ChangeTracker.State = ObjectState.Deleted);
            foreach (var fila in filas)
            {
                asigna(fila);
                fila.ChangeTracker.State = ObjectState.Added;
                todas.Add(fila);
            }
            return GuardaTodo<T>(todas, null);
        }

        public List<T> GetWPagIncludes(ushort nPag, string sqlWhere, string sqlAnd)
        {
            return ConHijos(db.Pagina(typeof(T), nPag, Entities.Where(sqlWhere, sqlAnd)).Cast<T>().ToList());
        }

        /// <summary>
        /// Las de esas series y personas que cumplen la condición de fechas (@p0, ...), con sus hijas.
        /// </summary>
        protected List<T> GetBySeriesPersonas(List<string> series, List<string> personas, string fechas, params DateTime[] limites)
        {
            return ConHijos(db.Lista<T>(Entities.Where(fechas, Entities.In("Serie", series.Count, limites.Length), Entities.In("Fk_persona", personas.Count, limites.Length + series.Count)),
                limites.Cast<object>().Concat(series).Concat(personas).ToArray()));
        }

        /// <summary>
        /// Las líneas de la persona; con estado, solo las que lo tienen.
        /// </summary>
        public List<LineaDocumentoDTO> GetLineasPersona(string persona, byte? estado = null)
        {
            return Lineas("`Documento` = @p0 AND `Persona` = @p1 AND (@p2 IS NULL OR `Estado` = @p2)", persona, estado);
        }

        /// <summary>
        /// Las filas de V_LineasDocumento con su Estado que cumplen el filtro; @p0 es esta tabla y los valores siguen.
        /// </summary>
        protected List<LineaDocumentoDTO> Lineas(string filtro, params object[] valores)
        {
            return db.Consulta<LineaDocumentoDTO>(V_LineasDocumento.ConEstado + " WHERE " + filtro + " ORDER BY `Fecha`, `Documento`, `Serie`, `Numero`, `Linea`",
                new object[] { typeof(T).Name }.Concat(valores).ToArray());
        }
    }

    /// <summary>
    /// Lo que sirve a todo documento de serie y número: las consultas de sus líneas.
    /// </summary>
    public class RepositorioDocumento<T> : Repositorio<T> where T : Entidad
    {
        public RepositorioDocumento(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<LineaDocumentoDTO> GetLineasFromSerieNumero(string serie, long numero)
        {
            return Lineas("`Documento` = @p0 AND `Serie` = @p1 AND `Numero` = @p2", serie, numero);
        }

        /// <summary>
        /// Las líneas de otros documentos de las que vienen las de este o que vienen de ellas.
        /// </summary>
        public List<LineaDocumentoDTO> GetLineasAsociadasFromSerieNumero(string serie, long numero)
        {
            return Lineas("`Id` IN (SELECT `Id_linea_origen` FROM `V_LineasDocumento` WHERE `Documento` = @p0 AND `Serie` = @p1 AND `Numero` = @p2) " +
                "OR `Id_linea_origen` IN (SELECT `Id` FROM `V_LineasDocumento` WHERE `Documento` = @p0 AND `Serie` = @p1 AND `Numero` = @p2)", serie, numero);
        }

        public List<LineaDocumentoDTO> GetLineasFromFiltro(LineasPreciosConsultaDTO filter)
        {
            return Lineas("`Documento` = @p0 AND IFNULL(@p1, '') IN ('', `Persona`) AND IFNULL(@p2, '') IN ('', `Articulo`) AND `Fecha` BETWEEN IFNULL(@p3, `Fecha`) AND IFNULL(@p4, `Fecha`)",
                filter.Persona, filter.Articulo, filter.FechaDesde, filter.FechaHasta);
        }
    }
}

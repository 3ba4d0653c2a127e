using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;

namespace GlobalesServicios
{
    /// <summary>
    /// Las llamadas que valen para cualquier tabla de la empresa, nombrada por su TipoObjeto, y la
    /// numeración de series, tablas y documentos.
    /// </summary>
    public partial class DataManager
    {
        private static Type Tipo(TipoObjeto tipo)
        {
            return typeof(Entidad).Assembly.GetType(typeof(Entidad).Namespace + "." + tipo);
        }

        /// <summary>
        /// La clave que lleva el ObjGlobal: la propia entidad, sus valores (object[]) o su único valor.
        /// </summary>
        private static object[] Claves(Type tipo, ObjGlobal obj)
        {
            var valor = obj.DeSerializa<object>();
            return valor is object[] ? (object[])valor : tipo.IsInstanceOfType(valor) ? Tabla.De(tipo).ValoresClave(valor) : new[] { valor };
        }

        public ObjGlobal GetByIdGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return ObjGlobal.Intenta(() => db.Busca(Tipo(tipo), Claves(Tipo(tipo), obj)));
        }

        public bool ExisteByIdGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return db.Existe(Tipo(tipo), Claves(Tipo(tipo), obj));
        }

        public ObjGlobal GetAllGlobal(TipoObjeto tipo)
        {
            return ObjGlobal.Intenta(() => db.Lista(Tipo(tipo), null));
        }

        /// <summary>
        /// La entidad con todas sus tablas hijas.
        /// </summary>
        public ObjGlobal GetByIdIncludesGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return GetByIdIncludes(tipo, obj, null);
        }

        /// <summary>
        /// La entidad con las tablas hijas que nombra el valor auxiliar (una lista de nombres), cada una
        /// con las suyas.
        /// </summary>
        public ObjGlobal GetByIdIncludesPersonalizadoGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return GetByIdIncludes(tipo, obj, obj.DeSerializaAux<List<string>>() ?? new List<string>());
        }

        private ObjGlobal GetByIdIncludes(TipoObjeto tipo, ObjGlobal obj, ICollection<string> hijos)
        {
            return ObjGlobal.Intenta(() =>
            {
                var datos = db;
                var entidad = datos.Busca(Tipo(tipo), Claves(Tipo(tipo), obj));
                datos.CargaHijos(entidad, int.MaxValue, hijos);
                return entidad;
            });
        }

        /// <summary>
        /// El documento de esa serie y número con sus propias tablas (líneas, lotes, ...) y nada más.
        /// </summary>
        public ObjGlobal Documentos_GetBySerieNumeroTablasJustas(TipoObjeto tipo, string serie, long numero)
        {
            return ObjGlobal.Intenta(() =>
            {
                var datos = db;
                var documento = datos.Lista(Tipo(tipo), "`Serie` = @p0 AND `Numero` = @p1", serie, numero).Cast<Entidad>().FirstOrDefault();
                datos.CargaHijos(documento);
                return documento;
            });
        }

        /// <summary>
        /// Guarda la entidad, con sus tablas hijas, según su estado, y la devuelve guardada.
        /// </summary>
        public ObjGlobal UpdateObjetoGlobal(TipoObjeto tipoObjeto, ObjGlobal obj)
        {
            return ObjGlobal.Intenta(() =>
            {
                var entidad = (Entidad)obj.DeSerializa<object>();
                db.Guarda(entidad);
                return entidad;
            });
        }

        /// <summary>
        /// Borra la entidad de esa clave con sus tablas hijas; Estado false si no existía.
        /// </summary>
        public ObjGlobal DeleteObjetoGlobal(TipoObjeto tipoObjeto, ObjGlobal obj)
        {
            var resultado = ObjGlobal.Intenta(() =>
            {
                var datos = db;
                var entidad = datos.Busca(Tipo(tipoObjeto), Claves(Tipo(tipoObjeto), obj));
                if (entidad != null)
                {
                    entidad.ChangeTracker.State = ObjectState.Deleted;
                    datos.Guarda(entidad);
                }
                return entidad != null;
            });
            resultado.Estado = resultado.Estado && resultado.DeSerializa<bool>();
            return resultado;
        }

        /// <summary>
        /// Lo que impediría guardar la entidad: una clave sin valor o, si es nueva, otra con su clave.
        /// </summary>
        public ObjGlobal ValidaObjetoGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return Errores(() =>
            {
                var entidad = (Entidad)obj.DeSerializa<object>();
                var tabla = Tabla.De(Tipo(tipo));
                var errores = tabla.Claves.Where(c => c.GetValue(entidad) == null || string.IsNullOrWhiteSpace(c.GetValue(entidad).ToString()) || Guid.Empty.Equals(c.GetValue(entidad)))
                    .Select(c => string.Format("Falta el valor de {0}", c.Name)).ToList();
                if (errores.Count == 0 && entidad.ChangeTracker.State == ObjectState.Added && db.Existe(tabla.Tipo, tabla.ValoresClave(entidad)))
                {
                    errores.Add(string.Format("Ya existe {0} {1}", tabla.Nombre, string.Join(", ", tabla.ValoresClave(entidad))));
                }
                return errores;
            });
        }

        /// <summary>
        /// Lo que impediría borrar la entidad: las filas de otras tablas que la usan.
        /// </summary>
        public ObjGlobal ValidaObjetoBorrarGlobal(TipoObjeto tipo, ObjGlobal obj)
        {
            return Errores(() =>
            {
                var datos = db;
                var tabla = Tabla.De(Tipo(tipo));
                var clave = Claves(tabla.Tipo, obj)[0];
                return tabla.Referencias()
                    .Select(r => new { Tabla = r.Item1.Name, Columna = r.Item2, Filas = Convert.ToInt64(datos.Escalar(string.Format("SELECT COUNT(*) FROM `{0}` WHERE `{1}` = @p0", r.Item1.Name, r.Item2), clave)) })
                    .Where(r => r.Filas > 0)
                    .Select(r => string.Format("{0} la usa en {1} filas ({2})", r.Tabla, r.Filas, r.Columna))
                    .ToList();
            });
        }

        /// <summary>
        /// Estado true si no hay errores; si los hay, en Mensaje, uno por línea, y en la lista serializada.
        /// </summary>
        private static ObjGlobal Errores(Func<List<string>> validacion)
        {
            var resultado = ObjGlobal.Intenta(validacion);
            if (resultado.Estado)
            {
                var errores = resultado.DeSerializa<List<string>>();
                resultado.Estado = errores.Count == 0;
                resultado.Mensaje = string.Join("\n", errores);
            }
            return resultado;
        }

        public ObjGlobal GetW(TipoObjeto tipoObjeto, string sqlBuscaCualquierCampo, string sqlAnd)
        {
            return ObjGlobal.Intenta(() => db.Lista(Tipo(tipoObjeto), Entities.Where(sqlBuscaCualquierCampo, sqlAnd)));
        }

        public ObjGlobal GetWPag(TipoObjeto tipoObjeto, ushort nPag, string sqlWhere, string sqlAnd)
        {
            return ObjGlobal.Intenta(() => db.Pagina(Tipo(tipoObjeto), nPag, Entities.Where(sqlWhere, sqlAnd)));
        }

        public int GetWNumPages(TipoObjeto tipoObjeto, string sqlWhere, string sqlAnd)
        {
            return db.NumPaginas(Tipo(tipoObjeto), Entities.Where(sqlWhere, sqlAnd));
        }

        public int GetNumRegistrosFiltrado(TipoObjeto tipoObjeto, FiltroBusquedaServicio filtro)
        {
            var datos = db;
            return Convert.ToInt32(datos.Escalar(string.Format("SELECT COUNT(*) FROM `{0}` WHERE {1}", tipoObjeto, Busqueda(datos, tipoObjeto.ToString(), filtro.Busqueda, filtro.SqlAnd)), "%" + filtro.Busqueda + "%"));
        }

        public ObjGlobal GetPagFiltrado(TipoObjeto tipoObjeto, FiltroBusquedaServicio filtro)
        {
            return ObjGlobal.Intenta(() =>
            {
                var datos = db;
                return datos.Pagina(Tipo(tipoObjeto), filtro.Pagina, Busqueda(datos, tipoObjeto.ToString(), filtro.Busqueda, filtro.SqlAnd), "%" + filtro.Busqueda + "%");
            });
        }

        /// <summary>
        /// Código y descripción de cada fila (la clave y la columna Descripcion, si la tiene), por
        /// descripción; con un primer elemento vacío si se pide.
        /// </summary>
        public List<ColCombo> GetColComboUniversal(TipoObjeto tipo, bool AñadeNulo)
        {
            var tabla = Tabla.De(Tipo(tipo));
            var descripcion = tabla.Columna("Descripcion");
            var combo = db.Lista(tabla.Tipo, null).Cast<object>()
                .Select(f => new ColCombo { Codigo = tabla.Claves[0].GetValue(f), Descripcion = Convert.ToString(descripcion == null ? tabla.Claves[0].GetValue(f) : descripcion.GetValue(f)) })
                .OrderBy(c => c.Descripcion).ToList();
            if (AñadeNulo)
            {
                combo.Insert(0, new ColCombo { Descripcion = "" });
            }
            return combo;
        }

        /// <summary>
        /// Pone el valor en la columna de todas las filas que cumplen la condición; Registros dice cuántas.
        /// </summary>
        public ClsEstado<ActMasiva> ActualizacionMasiva(ActMasiva obj)
        {
            return ClsEstado<ActMasiva>.Intenta(() =>
            {
                var columna = Tabla.De(Tipo(obj.Tipo)).Columna(obj.Campo);
                if (columna == null)
                {
                    throw new ArgumentException(string.Format("{0} no tiene la columna {1}", obj.Tipo, obj.Campo));
                }
                obj.Registros = db.Ejecuta(string.Format("UPDATE `{0}` SET `{1}` = @p0 WHERE {2}", obj.Tipo, columna.Name, string.IsNullOrWhiteSpace(obj.SqlWhere) ? "1 = 1" : obj.SqlWhere), obj.Valor);
                return obj;
            });
        }

        #region Numeración

        /// <summary>
        /// El número siguiente de la serie, que queda tomado: la siguiente llamada da el de después.
        /// </summary>
        public long GetNumeroLibreSeries(string CodigoSerie, TipoSerie tipo)
        {
            var datos = db;
            long numero = 0;
            datos.EnTransaccion(() =>
            {
                datos.Ejecuta("INSERT INTO `Series` (`Tipo`, `Codigo`, `Ultimo_numero`) VALUES (@p0, @p1, 1) ON DUPLICATE KEY UPDATE `Ultimo_numero` = `Ultimo_numero` + 1", (int)tipo, CodigoSerie);
                numero = Convert.ToInt64(datos.Escalar("SELECT `Ultimo_numero` FROM `Series` WHERE `Tipo` = @p0 AND `Codigo` = @p1", (int)tipo, CodigoSerie));
            });
            return numero;
        }

        /// <summary>
        /// El número siguiente de la serie, sin tomarlo.
        /// </summary>
        public long GetUltimoContadorMasUnoSeries(string CodigoSerie, TipoSerie tipo)
        {
            return Convert.ToInt64(db.Escalar("SELECT COALESCE(MAX(`Ultimo_numero`), 0) + 1 FROM `Series` WHERE `Tipo` = @p0 AND `Codigo` = @p1", (int)tipo, CodigoSerie));
        }

        public void Series_ActualizaUltimoNumero(TipoSerie tipoSerie, string codigo, long ultimoNumero)
        {
            db.Ejecuta("INSERT INTO `Series` (`Tipo`, `Codigo`, `Ultimo_numero`) VALUES (@p0, @p1, @p2) ON DUPLICATE KEY UPDATE `Ultimo_numero` = @p2", (int)tipoSerie, codigo, ultimoNumero);
        }

        /// <summary>
        /// El siguiente código libre de la tabla: el mayor que hay más uno (en el tipo de su clave), o un
        /// Guid nuevo si la clave lo es.
        /// </summary>
        public object GetNumeroLibre(TipoObjeto tipo)
        {
            var clave = Tabla.De(Tipo(tipo)).Claves[0];
            var tipoClave = Nullable.GetUnderlyingType(clave.PropertyType) ?? clave.PropertyType;
            if (tipoClave == typeof(Guid))
            {
                return Guid.NewGuid();
            }
            var mayor = Convert.ToInt64(db.Escalar(string.Format("SELECT COALESCE(MAX(CAST(`{0}` AS SIGNED)), 0) FROM `{1}`", clave.Name, tipo)));
            return Convert.ChangeType(mayor + 1, tipoClave);
        }

        /// <summary>
        /// Pone la fecha de impresión al documento; Tag es esa fecha. Estado false si no existe.
        /// </summary>
        public ClsEstado<DateTime> Fecha_impresion_update(TipoObjeto tipo, string Serie, long Numero, DateTime fecha)
        {
            return ClsEstado<DateTime>.Intenta(() =>
            {
                if (db.Ejecuta(string.Format("UPDATE `{0}` SET `Fecha_impresion` = @p0 WHERE `Serie` = @p1 AND `Numero` = @p2", tipo), fecha, Serie, Numero) == 0)
                {
                    throw new ArgumentException(string.Format("No existe {0} {1}/{2}", tipo, Serie, Numero));
                }
                return fecha;
            });
        }

        public bool Fecha_impresion_existe(TipoObjeto tipo, string Serie, long Numero)
        {
            return db.Escalar(string.Format("SELECT 1 FROM `{0}` WHERE `Serie` = @p0 AND `Numero` = @p1 AND `Fecha_impresion` IS NOT NULL", tipo), Serie, Numero) != null;
        }

        #endregion
    }
}

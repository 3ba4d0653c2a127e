/*
 * Serves two connection targets: the user database named by VariablesServicio.BDMelnolix, and the
 * bare server, which is used to create, drop, back up and restore company databases. Every read of
 * db or servidor builds a fresh Entities from the shared Variables, so a SetServer call redirects
 * every later call. Write operations return ClsEstado results built by ClsEstado.Intenta, and the
 * saving ones pass through Guarda, or through Sustituye first when an existing row should be
 * replaced. Backups and restores open their own MySqlConnection through Copia.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using GlobalesServicios;
using MySqlConnector;

namespace CDMelnolixEntities
{
    /// <summary>
    /// La base de datos de usuarios del servidor elegido (usuarios, sus aplicaciones y empresas, notas,
    /// rejillas y actualizaciones) y las bases de datos de las empresas como un todo.
    /// </summary>
    public class CDMelnolix
    {
        /// <summary>
        /// Held by reference and changed by SetServer, so the connection string of every later call
        /// follows the last server chosen.
        /// </summary>
        private readonly VariablesServicio Variables;

        public CDMelnolix(VariablesServicio variables)
        {
            Variables = variables;
        }

        private Entities db
        {
            // A new Entities on every read, so two uses of db inside one method, as in SetLogin,
            // are two separate Entities objects.
            get { return new Entities(Variables.CadenaConexion(VariablesServicio.BDMelnolix)); }
        }

        /// <summary>
        /// El servidor, sin elegir base de datos.
        /// </summary>
        private Entities servidor
        {
            // A null database name leaves no database selected, which the CREATE and DROP DATABASE
            // statements below need.
            get { return new Entities(Variables.CadenaConexion(null)); }
        }

        public VariablesServicio SetServer(string IDServidor)
        {
            // Changes the shared Variables in place and returns that same instance.
            Variables.Servidor = IDServidor;
            return Variables;
        }

        /// <summary>
        /// El usuario, si existe, la contraseña es la suya y tiene la aplicación; si no, null.
        /// </summary>
        public Usuario SetLogin(string IDServidor, string IDUsuari, string IDPassword, string nombreAplicacion)
        {
            // The password is compared by plain string equality; the App_Usuario key is passed as
            // user first, then application.
            var usuario = db.Busca<Usuario>(IDUsuari);
            return usuario != null && usuario.Password == IDPassword && db.Existe(typeof(App_Usuario), IDUsuari, nombreAplicacion) ? usuario : null;
        }

        public bool CambiaPassword(string Id, string NouPassword)
        {
            // True when Ejecuta reports at least one affected row for that Id_usuario.
            return db.Ejecuta("UPDATE `Usuario` SET `Password` = @p0 WHERE `Id_usuario` = @p1", NouPassword, Id) > 0;
        }

        public ClsEstado<List<ClsEmpresa>> TornaEmpreses(string idUsuario, string NomAplicacio)
        {
            // Each App_Empresa row becomes a ClsEmpresa that carries only its name, ordered by
            // Empresa.
            return ClsEstado<List<ClsEmpresa>>.Intenta(() => db.Lista<App_Empresa>("`Id_usuario` = @p0 AND `Aplicacion` = @p1 ORDER BY `Empresa`", idUsuario, NomAplicacio)
                .Select(e => new ClsEmpresa { Nombre = e.Empresa }).ToList());
        }

        public ClsEstado<DBNull> CrearEmpresa(string nombre, string ruta)
        {
            return ClsEstado<DBNull>.Intenta(() =>
            {
                // Has no IF NOT EXISTS, so an existing database with that name makes Ejecuta fail
                // and the result reports it.
                servidor.Ejecuta(string.Format("CREATE DATABASE `{0}`", Nombre(nombre)));
                return DBNull.Value;
            });
        }

        public ClsEstado<DBNull> BorrarBaseDatos(string nombrebasedatos)
        {
            return ClsEstado<DBNull>.Intenta(() =>
            {
                servidor.Ejecuta(string.Format("DROP DATABASE `{0}`", Nombre(nombrebasedatos)));
                return DBNull.Value;
            });
        }

        /// <summary>
        /// Escribe la copia de la base de datos en la carpeta dada; el mensaje dice en qué fichero.
        /// </summary>
        public ClsEstado<DBNull> BackupBaseDatos(string nombrebasedatos, string ruta)
        {
            // The name is built before the work starts, so it is also known on failure; the
            // pattern is name_yyyyMMddHHmmss.sql, so two backups of one database in the same
            // second get the same file.
            var fichero = Path.Combine(ruta, string.Format("{0}_{1:yyyyMMddHHmmss}.sql", nombrebasedatos, DateTime.Now));
            var resultado = ClsEstado<DBNull>.Intenta(() =>
            {
                Directory.CreateDirectory(ruta);
                Copia(nombrebasedatos, backup => backup.ExportToFile(fichero));
                return DBNull.Value;
            });
            // Keeps any message Intenta set, and fills in the file path only when there is none.
            resultado.Mensaje = resultado.Mensaje ?? fichero;
            return resultado;
        }

        /// <summary>
        /// Restaura en la base de datos (que crea si no existe) la copia del fichero dado.
        /// </summary>
        public ClsEstado<DBNull> RecuperaBaseDatos(string nombrebasedatos, string rutaCompletabak, string rutaBD)
        {
            return ClsEstado<DBNull>.Intenta(() =>
            {
                // Checked before anything touches the server, so a missing file creates no
                // database.
                if (!File.Exists(rutaCompletabak))
                {
                    throw new FileNotFoundException(string.Format("No existe el fichero {0}", rutaCompletabak));
                }
                // IF NOT EXISTS lets a restore go over an existing database as well as into a new
                // one.
                servidor.Ejecuta(string.Format("CREATE DATABASE IF NOT EXISTS `{0}`", Nombre(nombrebasedatos)));
                Copia(nombrebasedatos, backup => backup.ImportFromFile(rutaCompletabak));
                return DBNull.Value;
            });
        }

        private void Copia(string nombrebasedatos, Action<MySqlBackup> accion)
        {
            // The connection is to the named company database, not to the user database; the
            // usings dispose the backup, the command and the connection in reverse order.
            using (var conexion = new MySqlConnection(Variables.CadenaConexion(nombrebasedatos)))
            using (var comando = conexion.CreateCommand())
            using (var backup = new MySqlBackup(comando))
            {
                // MySqlBackup works through the command's connection, so it must be open before
                // accion runs.
                conexion.Open();
                accion(backup);
            }
        }

        /// <summary>
        /// Un nombre de base de datos, para ir entre comillas invertidas en el SQL.
        /// </summary>
        private static string Nombre(string nombre)
        {
            // Doubling each backtick keeps the name inside one quoted identifier: a`b becomes
            // a``b.
            return nombre.Replace("`", "``");
        }

        public IEnumerable<Usuario> GetUsuarios()
        {
            // Lista takes the text after WHERE, so an always-true condition lets ORDER BY follow.
            return db.Lista<Usuario>("1 = 1 ORDER BY `Id_usuario`");
        }

        public Usuario GetUsuario(string usuario)
        {
            return db.Busca<Usuario>(usuario);
        }

        public ClsEstado<Usuario> GuardaUsuario(Usuario usuario)
        {
            return Guarda(usuario);
        }

        /// <summary>
        /// La aplicación del usuario, con sus empresas.
        /// </summary>
        public App_Usuario GetApp_Usuario(string usuario, string aplicacion)
        {
            var resultado = db.Busca<App_Usuario>(usuario, aplicacion);
            // Loads the child tables, its companies among them, into the found App_Usuario.
            db.CargaHijos(resultado);
            return resultado;
        }

        public ClsEstado<App_Usuario> GuardaUsuarioEmpresas(App_Usuario usuario)
        {
            return Guarda(usuario);
        }

        public ClsEstado<App_Empresa> BorraAppEmpresa(App_Empresa obj)
        {
            // The Deleted state makes Guarda delete the row instead of saving it.
            obj.ChangeTracker.State = ObjectState.Deleted;
            return Guarda(obj);
        }

        /// <summary>
        /// Quita la aplicación al usuario, con sus empresas; Tag dice si la tenía.
        /// </summary>
        public ClsEstado<bool> BorrarAppUsuario(string Id_usuario, string Aplicacion)
        {
            return ClsEstado<bool>.Intenta(() =>
            {
                var app = db.Busca<App_Usuario>(Id_usuario, Aplicacion);
                if (app != null)
                {
                    app.ChangeTracker.State = ObjectState.Deleted;
                    db.Guarda(app);
                }
                // Tag is true only when the row was found and its delete ran.
                return app != null;
            });
        }

        public ClsEstado<Notas> UpdateNota(Notas obj)
        {
            return Guarda(obj);
        }

        public IEnumerable<Notas> GetNotas(string aplicacion, string usuario, string formulario)
        {
            return db.Lista<Notas>("`Aplicacion` = @p0 AND `Id_usuario` = @p1 AND `Formulario` = @p2 ORDER BY `Fecha`", aplicacion, usuario, formulario);
        }

        public List<GridsPaneles> GetConfiguracionesGridPanel(string nombre_aplicacion, string id_usuario, string formulario)
        {
            return db.Lista<GridsPaneles>("`Nombre_aplicacion` = @p0 AND `Id_usuario` = @p1 AND `Formulario` = @p2 ORDER BY `Nombre`", nombre_aplicacion, id_usuario, formulario);
        }

        /// <summary>
        /// Guarda la rejilla; si ya había una guardada con su nombre, la sustituye.
        /// </summary>
        public ClsEstado<GridsPaneles> UpdateGridsPaneles(GridsPaneles obj)
        {
            return Sustituye(obj);
        }

        public Actualizaciones Actualizaciones_GetActualizacionById(string nombreAplicacion)
        {
            return db.Busca<Actualizaciones>(nombreAplicacion);
        }

        public ClsEstado<Actualizaciones> Actualizaciones_UpdateActualizacion(Actualizaciones obj)
        {
            return Sustituye(obj);
        }

        private ClsEstado<T> Sustituye<T>(T obj) where T : Entidad
        {
            // A new object whose key already exists is switched to Modified, so Guarda updates the
            // stored row instead of inserting a duplicate key; saving a grid twice under one key
            // therefore replaces it.
            if (obj.ChangeTracker.State == ObjectState.Added && db.Existe(typeof(T), Tabla.De(typeof(T)).ValoresClave(obj)))
            {
                obj.ChangeTracker.State = ObjectState.Modified;
            }
            return Guarda(obj);
        }

        private ClsEstado<T> Guarda<T>(T obj) where T : Entidad
        {
            return ClsEstado<T>.Intenta(() =>
            {
                // What db.Guarda does depends on obj.ChangeTracker.State; the same object is
                // returned as the result's value.
                db.Guarda(obj);
                return obj;
            });
        }
    }
}

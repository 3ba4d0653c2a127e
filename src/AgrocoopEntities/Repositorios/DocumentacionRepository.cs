/*
 * Manages document records. It deletes those from a date on, registers files in the configured
 * folder that have no row yet, lists one client's documents and the general ones, and saves a
 * client document and an article document together. The delete and the file import run inside
 * ClsEstado<object>.Intenta.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class DocumentacionRepository : Repositorio<Documentacion>
    {
        public DocumentacionRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public ClsEstado<object> Documentacion_DeleteDocumentacionFromDate(DateTime date)
        {
            // Deletes rows dated on or after date; the boundary date itself is included.
            return ClsEstado<object>.Intenta(() => db.Ejecuta("DELETE FROM `Documentacion` WHERE `Fecha` >= @p0", date));
        }

        /// <summary>
        /// Una fila por cada fichero de la carpeta DocumentacionPath que aún no la tiene; Tag: cuántas.
        /// </summary>
        public ClsEstado<object> Documentacion_GenerateDocumentacionFromFiles()
        {
            return ClsEstado<object>.Intenta(() =>
            {
                // Existing rows are matched on the exact path strings that Directory.GetFiles
                // returns, and Except also drops duplicates. Each new row gets a fresh Guid and
                // the file's last write time as its Fecha.
                var nuevas = Directory.GetFiles(ConfigurationManager.AppSettings["DocumentacionPath"]).Except(db.Lista<Documentacion>().Select(d => d.Fichero))
                    .Select(f => new Documentacion { Id = Guid.NewGuid(), Fichero = f, Fecha = File.GetLastWriteTime(f) }).ToList();
                // All new rows are saved inside one db.EnTransaccion call.
                db.EnTransaccion(() => nuevas.ForEach(db.Guarda));
                return nuevas.Count;
            });
        }

        public List<Documentacion> Documentacion_GetByIdCliente(string codigo)
        {
            // Oldest first.
            return db.Lista<Documentacion>("`Fk_persona` = @p0 ORDER BY `Fecha`", codigo);
        }

        /// <summary>
        /// La documentación que no es de ningún cliente ni artículo.
        /// </summary>
        public List<V_Documentacion> Documentacion_GetDocumentacionGeneral()
        {
            return db.Consulta<V_Documentacion>("SELECT * FROM `Documentacion` WHERE `Fk_persona` IS NULL AND `Fk_articulo` IS NULL ORDER BY `Fecha`");
        }

        public ClsEstado<Documentacion> UpdateClienteArticulo(Documentacion objCliente, Documentacion objArticulo)
        {
            // Null documents are left out of the save, but objCliente is still passed as the
            // result value even when it is null.
            return GuardaTodo(new[] { objCliente, objArticulo }.Where(d => d != null), objCliente);
        }
    }
}

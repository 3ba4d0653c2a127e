/*
 * Walks a folder tree into a list of InformacionFichero, recursing into each subfolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Globales
{
    public static class Funciones
    {
        /// <summary>
        /// Las carpetas y ficheros que hay bajo la ruta, cada carpeta con su contenido; ninguno si la ruta
        /// no existe.
        /// </summary>
        public static List<InformacionFichero> GetEstructuraArchivos(string ruta)
        {
            var directorio = new DirectoryInfo(ruta);
            // Folders come first, then files, each sorted by name; a folder's entry carries its
            // own recursive listing and Tamaño 0, while a file's Contenido stays null. An absent
            // path returns an empty list rather than throwing.
            return !directorio.Exists ? new List<InformacionFichero>() : directorio.GetDirectories().OrderBy(d => d.Name)
                .Select(d => new InformacionFichero { Nombre = d.Name, Ruta = d.FullName, EsCarpeta = true, Fecha = d.LastWriteTime, Contenido = GetEstructuraArchivos(d.FullName) })
                .Concat(directorio.GetFiles().OrderBy(f => f.Name)
                .Select(f => new InformacionFichero { Nombre = f.Name, Ruta = f.FullName, Tamaño = f.Length, Fecha = f.LastWriteTime }))
                .ToList();
        }
    }

    public class InformacionFichero
    {
        public string Nombre { get; set; }

        public string Ruta { get; set; }

        public bool EsCarpeta { get; set; }

        public long Tamaño { get; set; }

        public DateTime Fecha { get; set; }

        public List<InformacionFichero> Contenido { get; set; }
    }
}

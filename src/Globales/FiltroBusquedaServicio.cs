namespace Globales
{
    /// <summary>
    /// Una búsqueda en una tabla: el texto que ha de contener alguna de sus columnas, una condición SQL
    /// más y la página que se pide (desde 0).
    /// </summary>
    public class FiltroBusquedaServicio
    {
        public string Busqueda { get; set; }

        public string SqlAnd { get; set; }

        public int Pagina { get; set; }
    }
}

/*
 * Filter that carries only a year for inventory queries.
 */
namespace Globales.ClasesGlobales.Inventario
{
    public class FiltroInventario
    {
        public int Año { get; set; }
    }
}

namespace Globales.ClasesGlobales.Inventario
{
    public class FiltroInventario
    {
    }
}

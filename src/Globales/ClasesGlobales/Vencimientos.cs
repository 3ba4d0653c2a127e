namespace Globales.ClasesGlobales.Vencimientos
{
    public class VencimientoDTO
    {
    }
}

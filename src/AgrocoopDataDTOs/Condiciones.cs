using Globales;

namespace AgrocoopDataDTOs
{
    /// <summary>
    /// Un criterio sobre una columna de un listado o una consulta: la columna, cómo se compara y el valor.
    /// Una lista de condiciones las aplica todas.
    /// </summary>
    public class Condicion
    {
        public string Campo { get; set; }

        public OperadorCondicion Operador { get; set; }

        public object Valor { get; set; }
    }

    public enum OperadorCondicion
    {
        Igual,
        Distinto,
        Menor,
        MenorIgual,
        Mayor,
        MayorIgual,
        Contiene
    }

    public class FacturacionCondicion : Condicion
    {
    }

    public class CosechasCondicion : Condicion
    {
    }

    public class ProduccionCondicion : Condicion
    {
    }

    public class ArticulosCondicion : Condicion
    {
    }

    public class PersonasCondicion : Condicion
    {
    }

    public class ActivosCondicion : Condicion
    {
    }

    public class ProyectosCondicion : Condicion
    {
    }

    public class InventarioCondicion : Condicion
    {
    }

    public class LibrosCondicion : Condicion
    {
    }

    public class ExpedientesCondicion : Condicion
    {
    }

    public class AbcVentasParametros
    {
        public VentaCompraEnum CompraVenta { get; set; }
    }
}

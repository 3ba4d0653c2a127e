using Globales;

namespace AgrocoopDataDTOs
{
    public class Condicion
    {
    }

    public class FacturacionCondicion
    {
    }

    public class CosechasCondicion
    {
    }

    public class ProduccionCondicion
    {
    }

    public class ArticulosCondicion
    {
    }

    public class PersonasCondicion
    {
    }

    public class ActivosCondicion
    {
    }

    public class ProyectosCondicion
    {
    }

    public class InventarioCondicion
    {
    }

    public class LibrosCondicion
    {
    }

    public class ExpedientesCondicion
    {
    }

    public class AbcVentasParametros
    {
        public VentaCompraEnum CompraVenta { get; set; }
    }
}

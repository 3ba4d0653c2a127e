namespace AgrocoopEntities
{
    // Resultados de consultas: no son tablas. La que tiene su SQL (public const string Sql, que solo lee
    // tablas) es una vista, que ActualizarEmpresa crea.

    public class V_ArticulosNombre
    {
        public const string Sql = "SELECT `Codigo`, `Descripcion` FROM `Articulo`";

        public string Codigo { get; set; }

        public string Descripcion { get; set; }
    }

    public class V_AsientosCabecera
    {
    }

    public class V_Documentacion
    {
    }

    public class V_FincasProductoresDescripciones
    {
    }

    public class V_IncidenciasDescripciones
    {
    }

    public class V_Movimientos
    {
    }

    public class V_MovimientosN43Descripciones
    {
    }

    public class V_Personas
    {
        public const string Sql = "SELECT `Codigo`, `Descripcion`, `Cliente`, `Proveedor`, `Socio`, `Representante`, `Fk_representante` FROM `Persona`";

        public string Codigo { get; set; }

        public string Descripcion { get; set; }
    }
}

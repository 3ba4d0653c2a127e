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
        public const string Sql = "SELECT p.`Fk_finca`, f.`Descripcion` AS `Finca`, p.`Fk_persona`, e.`Descripcion` AS `Persona`, p.`Tipo_seccion` FROM `Productore` p "
            + "JOIN `Finca` f ON f.`Codigo` = p.`Fk_finca` LEFT JOIN `Persona` e ON e.`Codigo` = p.`Fk_persona`";

        public int Fk_finca { get; set; }

        public string Finca { get; set; }

        public string Fk_persona { get; set; }

        public string Persona { get; set; }

        public string Tipo_seccion { get; set; }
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
        public const string Sql = "SELECT `Codigo`, `Descripcion` FROM `Persona`";

        public string Codigo { get; set; }

        public string Descripcion { get; set; }
    }
}

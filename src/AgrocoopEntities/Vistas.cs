using System;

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
        public Guid Id { get; set; }

        public string Fichero { get; set; }

        public DateTime Fecha { get; set; }
    }

    public class V_FincasProductoresDescripciones
    {
    }

    public class V_IncidenciasDescripciones
    {
        public const string Sql = "SELECT i.*, p.`Descripcion` AS `Persona` FROM `Incidencia` i LEFT JOIN `Persona` p ON p.`Codigo` = i.`Fk_persona`";

        public Guid Id { get; set; }

        public DateTime Fecha { get; set; }

        public string Fk_persona { get; set; }

        public string Persona { get; set; }

        public string Tipo { get; set; }

        public string Descripcion { get; set; }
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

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
    }

    public class V_FincasProductoresDescripciones
    {
    }

    public class V_IncidenciasDescripciones
    {
    }

    public class V_Movimientos
    {
        public const string Sql = "SELECT `m`.*, `a`.`Descripcion` AS `Articulo_descripcion` FROM `Movimiento` `m` LEFT JOIN `Articulo` `a` ON `a`.`Codigo` = `m`.`Articulo`";

        public Guid Id { get; set; }

        public string E_S_N { get; set; }

        public DateTime Fecha_hora { get; set; }

        public string SerieTipoDoc { get; set; }

        public string Tipo_movimiento { get; set; }

        public long Numero { get; set; }

        public int? Linea { get; set; }

        public string Articulo { get; set; }

        public string Articulo_descripcion { get; set; }

        public string Almacen { get; set; }

        public string Lote { get; set; }

        public decimal Cantidad { get; set; }

        public decimal? Precio { get; set; }

        public int? Fk_centro { get; set; }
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

using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Resultados de consultas (vistas): no son tablas.

    [DataContract(IsReference = true)]
    public class V_ArticulosNombre
    {
    }

    [DataContract(IsReference = true)]
    public class V_AsientosCabecera
    {
    }

    [DataContract(IsReference = true)]
    public class V_Documentacion
    {
    }

    [DataContract(IsReference = true)]
    public class V_FincasProductoresDescripciones
    {
    }

    [DataContract(IsReference = true)]
    public class V_IncidenciasDescripciones
    {
    }

    [DataContract(IsReference = true)]
    public class V_Movimientos
    {
    }

    [DataContract(IsReference = true)]
    public class V_MovimientosN43Descripciones
    {
    }

    [DataContract(IsReference = true)]
    public class V_Personas
    {
    }
}

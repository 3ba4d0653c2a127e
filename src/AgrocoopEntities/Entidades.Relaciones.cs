using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Relaciones con clientes.

    [DataContract(IsReference = true)]
    public class Documentacion : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Incidencia : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Usuario_incidencia : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Representante_visita : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Tipo_informe_parametros : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }
    }
}

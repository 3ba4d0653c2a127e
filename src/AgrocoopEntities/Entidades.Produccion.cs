using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Producción.

    [DataContract(IsReference = true)]
    public class Op : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public int? Fk_centro { get; set; }

        [DataMember]
        public DateTime? Fecha_inicio { get; set; }

        [DataMember]
        public int? Prioridad { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Escandallo_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class OP_control_pesos_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }
}

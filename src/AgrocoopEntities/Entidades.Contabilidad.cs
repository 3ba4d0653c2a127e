using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Contabilidad y bancos.

    [DataContract(IsReference = true)]
    public class Sepa_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }
    }

    [DataContract(IsReference = true)]
    public class cartera_vencimientos : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class cartera_pagos : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Asientos_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Asientos_linea : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Control_importaciones_N43 : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Movimientos_N43 : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Relacion_Conceptos_propios_banco : Entidad
    {
        [Key]
        [DataMember]
        public long Id { get; set; }
    }
}

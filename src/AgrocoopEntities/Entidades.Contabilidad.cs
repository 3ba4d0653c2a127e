/*
 * Accounting and bank tables as serializable entities. Headers hold their children in lists, and
 * each [ForeignKey] names the child's column that holds the header's key. Asientos_linea also
 * points back to its header; DataContract(IsReference = true) lets that cycle serialize, because
 * the header is written once and referenced after that. Every class here inherits the Entidad
 * change tracker, so a newly built instance starts in state Added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Contabilidad y bancos.

    [DataContract(IsReference = true)]
    public class Sepa_cabecera : Entidad
    {
        /// <summary>
        /// Serie and Numero together form the key; neither one alone identifies a row.
        /// </summary>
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

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public decimal Importe { get; set; }

        /// <summary>
        /// Each payment's Fk_cartera_vencimientos holds this due item's Id.
        /// </summary>
        [ForeignKey("Fk_cartera_vencimientos")]
        [DataMember]
        public List<cartera_pagos> cartera_pagos { get; set; }
    }

    [DataContract(IsReference = true)]
    public class cartera_pagos : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Fk_cartera_vencimientos { get; set; }

        [DataMember]
        public decimal Importe { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Asientos_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public short Ejercicio { get; set; }

        /// <summary>
        /// Numero is decimal rather than an integer type, while Ejercicio is a short.
        /// </summary>
        [DataMember]
        public decimal Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [ForeignKey("Fk_asientos_cabecera")]
        [DataMember]
        public List<Asientos_linea> Asientos_linea { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Asientos_linea : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Fk_asientos_cabecera { get; set; }

        [DataMember]
        public string Fk_asientos_cuentas_contables { get; set; }

        [DataMember]
        public decimal Debe { get; set; }

        [DataMember]
        public decimal Haber { get; set; }

        /// <summary>
        /// Nullable, so a line may carry no distribution code.
        /// </summary>
        [DataMember]
        public short? Fk_asientos_codigos_reparto { get; set; }

        [DataMember]
        public Asientos_cabecera Asientos_cabecera { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Control_importaciones_N43 : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Each movement's Fk_control_importaciones_n43 holds this import's Id, which keeps the
        /// movements of one import grouped under it.
        /// </summary>
        [ForeignKey("Fk_control_importaciones_n43")]
        [DataMember]
        public List<Movimientos_N43> Movimientos_N43 { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Movimientos_N43 : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Fk_control_importaciones_n43 { get; set; }

        [DataMember]
        public string Fk_entidad { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public decimal Importe { get; set; }

        [DataMember]
        public string Concepto_banco { get; set; }

        /// <summary>
        /// Null when the movement points at no journal entry header.
        /// </summary>
        [DataMember]
        public Guid? Fk_asientos_cabecera { get; set; }
    }

    /// <summary>
    /// For each bank (Fk_entidad), maps the bank's own concept code, a string, to an internal
    /// concept number, a short.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Relacion_Conceptos_propios_banco : Entidad
    {
        [Key]
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public string Fk_entidad { get; set; }

        [DataMember]
        public short Fk_concepto { get; set; }

        [DataMember]
        public string Id_concepto_banco { get; set; }
    }
}

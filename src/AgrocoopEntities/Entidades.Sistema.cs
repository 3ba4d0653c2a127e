/*
 * Declares the system tables: a parameter row with two nullable timestamps, the section types, the
 * analysis parameters, and the movement types and document series with their last numbers. Series
 * has two key properties, so one of its rows is found only by Tipo and Codigo together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using AgrocoopDataDTOs;

namespace AgrocoopEntities
{
    // Datos del sistema.

    [DataContract(IsReference = true)]
    public class Parametro : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public DateTime? Fecha_actualizacion_bd { get; set; }

        [DataMember]
        public DateTime? Fecha_informes_automaticos { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Tipos_secciones : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Parametros_analisis : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Holds a Tipos_secciones code; the fixed rows in Enumeraciones use ACE and VIN.
        /// </summary>
        [DataMember]
        public string Tipo_seccion { get; set; }

        /// <summary>
        /// True on every row from Enumeraciones.ParametrosFijos.
        /// </summary>
        [DataMember]
        public bool Fijo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Tipos_movimientos : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Kept as a long, the same type as the Numero fields of Movimiento and
        /// Inventario_cabecera.
        /// </summary>
        [DataMember]
        public long Ultimo_numero { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Series : Entidad
    {
        [Key]
        [DataMember]
        public TipoSerie Tipo { get; set; }

        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public long Ultimo_numero { get; set; }
    }
}

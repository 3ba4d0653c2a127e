/*
 * Declares the stock records: inventory headers, stock movements and Movimientos_temporales rows,
 * lot files with their analysis values, quality checks, wine-register entries and Dav rows. Both
 * kinds of movement carry an article, a warehouse, a lot and a decimal quantity, and they link
 * back to the document line that produced them through its series, type, number and line. Analysis
 * values point to their lot file by its Guid and to an analysis parameter by its int code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Estoc.

    [DataContract(IsReference = true)]
    public class Inventario_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Serie is a plain string; with Numero, a long, it gives the header's series and number,
        /// but neither is a key.
        /// </summary>
        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }
    }

    /// <summary>
    /// Un movimiento de estoc: una entrada (E_S_N "E") o una salida ("S") de un lote de un artículo en un
    /// almacén, hecha por la línea de un documento (SerieTipoDoc, su serie en Tipo_movimiento y su número).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Movimiento : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// The class summary allows only "E" or "S", but the property itself accepts any string.
        /// </summary>
        [DataMember]
        public string E_S_N { get; set; }

        [DataMember]
        public DateTime Fecha_hora { get; set; }

        [DataMember]
        public string SerieTipoDoc { get; set; }

        [DataMember]
        public string Tipo_movimiento { get; set; }

        [DataMember]
        public long Numero { get; set; }

        /// <summary>
        /// Nullable, so a movement can be stored without a line number.
        /// </summary>
        [DataMember]
        public int? Linea { get; set; }

        [DataMember]
        public string Articulo { get; set; }

        [DataMember]
        public string Almacen { get; set; }

        [DataMember]
        public string Lote { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        /// <summary>
        /// Nullable, unlike Cantidad, so a movement may carry a quantity with no price.
        /// </summary>
        [DataMember]
        public decimal? Precio { get; set; }

        [DataMember]
        public int? Fk_centro { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Movimientos_temporales : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// E_S_N is part of the key together with Id, so one Id may hold one row per value, for
        /// example an "E" row and an "S" row; lookups and updates need both values.
        /// </summary>
        [Key]
        [DataMember]
        public string E_S_N { get; set; }

        [DataMember]
        public DateTime Fecha_hora { get; set; }

        [DataMember]
        public DateTime Fecha_hora_real { get; set; }

        [DataMember]
        public string SerieTipoDoc { get; set; }

        [DataMember]
        public string Tipo_movimiento { get; set; }

        /// <summary>
        /// A long, matching the type of Movimiento.Numero.
        /// </summary>
        [DataMember]
        public long Movimiento { get; set; }

        [DataMember]
        public int? Linea { get; set; }

        [DataMember]
        public string Articulo { get; set; }

        [DataMember]
        public string Articulo_descripcion { get; set; }

        [DataMember]
        public string Almacen { get; set; }

        [DataMember]
        public string Lote { get; set; }

        [DataMember]
        public bool No_inventariable { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public string Usuario { get; set; }

        [DataMember]
        public int? Fk_centro { get; set; }
    }

    /// <summary>
    /// El expediente de un lote de un artículo; Grado: el alcohol, en % del volumen.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Expediente : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public string Lote { get; set; }

        /// <summary>
        /// Grado is a decimal percentage, for example 12.5 for 12.5% alcohol by volume.
        /// </summary>
        [DataMember]
        public decimal Grado { get; set; }
    }

    /// <summary>
    /// El valor de un parámetro de análisis de un expediente en una fecha.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Expedientes_analisis : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Holds the Id of the Expediente this value belongs to; several rows with different Fecha
        /// or parameter values can share it.
        /// </summary>
        [DataMember]
        public Guid Fk_expediente { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        /// <summary>
        /// Matches Parametros_analisis.Codigo, an int; the fixed codes 1 to 5 come from
        /// Enumeraciones.ParametrosFijos, for example 4 for Grado.
        /// </summary>
        [DataMember]
        public int Fk_parametros_analisis { get; set; }

        [DataMember]
        public decimal Valor { get; set; }
    }

    /// <summary>
    /// Un control de calidad de un artículo de una persona.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Ps_calidad : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Un asiento de un registro de vinos; Tipo_registro: su TipoRegistroVino.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Libros_movimientos : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// A byte, so it holds 0 to 255; the TipoRegistroVino value is stored as its number.
        /// </summary>
        [DataMember]
        public byte Tipo_registro { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Dav : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }
}

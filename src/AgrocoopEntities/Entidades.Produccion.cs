/*
 * Defines production records: orders with their component lines, costing headers and lines tied to
 * an article and to an FT_articulos record, and weight-control headers with weighed lines. Each
 * class is keyed by a Guid Id. Each child holds a Guid field named by its parent's [ForeignKey]
 * list, so the parent's list holds the rows whose field equals the parent's Id. Like the master
 * data, everything is serialized with object references preserved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Producción.

    /// <summary>
    /// Estado: 0 creada, 1 lanzada, 2 cerrada.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Op : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Serie and Numero give a readable number beside the Guid key; only Id is marked [Key].
        /// </summary>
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

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public string Fk_almacen { get; set; }

        [DataMember]
        public string Lote { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        /// <summary>
        /// Kept apart from the planned Cantidad, so an order of 200 with 150 made shows 50 still
        /// pending.
        /// </summary>
        [DataMember]
        public decimal Cantidad_fabricada { get; set; }

        [DataMember]
        public byte Estado { get; set; }

        [ForeignKey("Fk_op")]
        [DataMember]
        public List<Op_componentes> Op_componentes { get; set; }
    }

    /// <summary>
    /// Cantidad: la de toda la orden.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Op_componentes : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Fk_op { get; set; }

        /// <summary>
        /// Line order within one order; it is not part of the key, which stays the Guid Id.
        /// </summary>
        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        /// <summary>
        /// Unlike Escandallo_lineas.Cantidad, which is per unit, this already covers the whole
        /// order: 0.5 per unit on an Op with Cantidad 200 appears here as 100.
        /// </summary>
        [DataMember]
        public decimal Cantidad { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Escandallo_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public string Fk_ft_articulo { get; set; }

        /// <summary>
        /// Byte value with no meaning defined in this class.
        /// </summary>
        [DataMember]
        public byte Tipo { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [ForeignKey("Fk_escandallo_cabecera")]
        [DataMember]
        public List<Escandallo_lineas> Escandallo_lineas { get; set; }
    }

    /// <summary>
    /// Cantidad: por unidad del artículo.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Escandallo_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Fk_escandallo_cabecera { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    [DataContract(IsReference = true)]
    public class OP_control_pesos_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// The header keeps only a start time; the weights live in OP_control_pesos_lineas rows
        /// linked through Fk_op_control_pesos_cabecera.
        /// </summary>
        [DataMember]
        public DateTime Fecha_inicio { get; set; }

        [ForeignKey("Fk_op_control_pesos_cabecera")]
        [DataMember]
        public List<OP_control_pesos_lineas> OP_control_pesos_lineas { get; set; }
    }

    [DataContract(IsReference = true)]
    public class OP_control_pesos_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Fk_op_control_pesos_cabecera { get; set; }

        [DataMember]
        public decimal Peso { get; set; }
    }
}

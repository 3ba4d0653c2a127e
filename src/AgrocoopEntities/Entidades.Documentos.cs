/*
 * Sales and purchase documents (quotes, orders, delivery notes, invoices, contracts, forecasts and
 * simplified invoices) plus a few supporting tables, as serializable entities. Most headers are
 * keyed by Serie and Numero and hold a list of lines. Every line class tied to such a header has
 * its own Guid key, repeats Serie and Numero, and numbers itself with a short Linea. Some lines
 * point back to their header and name the line they were made from through Id_linea_origen. Sales
 * delivery-note lines and sales invoice lines keep warehouse and lot quantities in *_lotes rows
 * linked by Id_linea.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using AgrocoopDataDTOs;

namespace AgrocoopEntities
{
    // Documentos de venta y compra, sus líneas y lotes.

    [DataContract(IsReference = true)]
    public class Alb_venta : Entidad
    {
        /// <summary>
        /// Together with Numero, forms the delivery note's key.
        /// </summary>
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        /// <summary>
        /// Nullable, so a note may carry no payment form.
        /// </summary>
        [DataMember]
        public int? Fk_forma_pago { get; set; }

        /// <summary>
        /// Serie_hoja_carga and Numero_hoja_carga have the types of Hoja_carga_cabecera's key and
        /// are both nullable, so a note may point at no load sheet.
        /// </summary>
        [DataMember]
        public string Serie_hoja_carga { get; set; }

        [DataMember]
        public long? Numero_hoja_carga { get; set; }

        /// <summary>
        /// Nullable; the same optional print date appears on several headers.
        /// </summary>
        [DataMember]
        public DateTime? Fecha_impresion { get; set; }

        [DataMember]
        public int? Fk_centro { get; set; }

        [DataMember]
        public Guid? Fk_personas_direccion { get; set; }

        /// <summary>
        /// Carries no ForeignKey attribute. The lines hold this note's Serie and Numero and a
        /// reference back to it.
        /// </summary>
        [DataMember]
        public List<Alb_venta_lineas> Alb_venta_lineas { get; set; }
    }

    /// <summary>
    /// Sales delivery-note line. Unlike the purchase lines, it has a price, a description of its
    /// own, an inventory flag and a lot list.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Alb_venta_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        /// <summary>
        /// A short, so Linea cannot go above 32767.
        /// </summary>
        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public decimal Precio { get; set; }

        [DataMember]
        public decimal Importe { get; set; }

        /// <summary>
        /// Guid of the line this one was made from; null when there is none.
        /// </summary>
        [DataMember]
        public Guid? Id_linea_origen { get; set; }

        [DataMember]
        public string Articulo_descripcion { get; set; }

        /// <summary>
        /// A bool defaults to false, so a new line has No_inventariable false unless it is set.
        /// </summary>
        [DataMember]
        public bool No_inventariable { get; set; }

        /// <summary>
        /// Each lot row's Id_linea holds this line's Id. A row gives a warehouse, a lot and a
        /// quantity.
        /// </summary>
        [ForeignKey("Id_linea")]
        [DataMember]
        public List<Alb_venta_lineas_lotes> Alb_venta_lineas_lotes { get; set; }

        /// <summary>
        /// Back-reference to the header. IsReference writes the header once even when many lines
        /// point to it.
        /// </summary>
        [DataMember]
        public Alb_venta Alb_venta { get; set; }
    }

    /// <summary>
    /// Purchase delivery note: same key and print date as the sales note, but no payment form,
    /// centre, address or load sheet.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Alb_compra : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime? Fecha_impresion { get; set; }

        [DataMember]
        public List<Alb_compra_lineas> Alb_compra_lineas { get; set; }
    }

    /// <summary>
    /// Has no price and no lot list, but keeps Id_linea_origen and the back-reference.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Alb_compra_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public Guid? Id_linea_origen { get; set; }

        [DataMember]
        public Alb_compra Alb_compra { get; set; }
    }

    /// <summary>
    /// Adds a second nullable date, Fecha_integracion, next to Fecha_impresion.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Fac_compra : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime? Fecha_impresion { get; set; }

        [DataMember]
        public DateTime? Fecha_integracion { get; set; }

        [DataMember]
        public List<Fac_compra_lineas> Fac_compra_lineas { get; set; }
    }

    /// <summary>
    /// Has Importe but no Precio.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Fac_compra_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public decimal Importe { get; set; }

        [DataMember]
        public Guid? Id_linea_origen { get; set; }

        [DataMember]
        public Fac_compra Fac_compra { get; set; }
    }

    /// <summary>
    /// Sales invoice header, with the same optional print and integration dates as Fac_compra.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Facturas_venta : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime? Fecha_impresion { get; set; }

        [DataMember]
        public DateTime? Fecha_integracion { get; set; }

        [DataMember]
        public List<Facturas_venta_lineas> Facturas_venta_lineas { get; set; }
    }

    /// <summary>
    /// Sales invoice line, with price, description, inventory flag, origin line and lot list, like
    /// the sales delivery-note line.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Facturas_venta_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        /// <summary>
        /// Named Articulo rather than Fk_articulo as in the other line classes, so code that reads
        /// the article by property name across line types must handle this one separately.
        /// </summary>
        [DataMember]
        public string Articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public decimal Precio { get; set; }

        [DataMember]
        public decimal Importe { get; set; }

        [DataMember]
        public Guid? Id_linea_origen { get; set; }

        [DataMember]
        public string Articulo_descripcion { get; set; }

        [DataMember]
        public bool No_inventariable { get; set; }

        /// <summary>
        /// Lot rows are linked by their Id_linea, as on Alb_venta_lineas.
        /// </summary>
        [ForeignKey("Id_linea")]
        [DataMember]
        public List<Facturas_venta_lineas_lotes> Facturas_venta_lineas_lotes { get; set; }

        [DataMember]
        public Facturas_venta Facturas_venta { get; set; }
    }

    /// <summary>
    /// Sales order header, with the standard shape: key, date, person, optional print date and
    /// lines.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Ped_venta : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime? Fecha_impresion { get; set; }

        [DataMember]
        public List<Ped_venta_lineas> Ped_venta_lineas { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Ped_venta_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public Guid? Id_linea_origen { get; set; }

        [DataMember]
        public Ped_venta Ped_venta { get; set; }
    }

    /// <summary>
    /// Purchase order header, the same shape as Ped_venta.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Ped_compra : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime? Fecha_impresion { get; set; }

        [DataMember]
        public List<Ped_compra_lineas> Ped_compra_lineas { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Ped_compra_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public Guid? Id_linea_origen { get; set; }

        [DataMember]
        public Ped_compra Ped_compra { get; set; }
    }

    /// <summary>
    /// Sales quote header, the same shape as the order headers.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Pres_venta : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime? Fecha_impresion { get; set; }

        [DataMember]
        public List<Pres_venta_lineas> Pres_venta_lineas { get; set; }
    }

    /// <summary>
    /// Unlike the order lines, has no Id_linea_origen.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Pres_venta_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public Pres_venta Pres_venta { get; set; }
    }

    /// <summary>
    /// Lot rows for a sales delivery-note line, found through Id_linea.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Alb_venta_lineas_lotes : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Id_linea { get; set; }

        [DataMember]
        public string Almacen { get; set; }

        [DataMember]
        public string Lote { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// Lot rows for a sales invoice line, with the same columns as Alb_venta_lineas_lotes.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Facturas_venta_lineas_lotes : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Id_linea { get; set; }

        [DataMember]
        public string Almacen { get; set; }

        [DataMember]
        public string Lote { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// Purchase contract header. Its lines carry Serie and Numero but hold no reference back to it.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Contratos_compra : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public List<Contratos_compra_lineas> Contratos_compra_lineas { get; set; }
    }

    /// <summary>
    /// Sales contract header; its lines also have no back-reference.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Contratos_venta : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public List<Contratos_venta_lineas> Contratos_venta_lineas { get; set; }
    }

    /// <summary>
    /// Simplified invoice header. It adds Usuario, and its lines carry Importe but no Precio.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Facturas_simpl_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Usuario { get; set; }

        [DataMember]
        public List<Facturas_simpl_lineas> Facturas_simpl_lineas { get; set; }
    }

    /// <summary>
    /// Load sheet header with no lines list. Alb_venta points at it through Serie_hoja_carga and
    /// Numero_hoja_carga.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Hoja_carga_cabecera : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }
    }

    /// <summary>
    /// Holds only the key and the lines, with no date or person.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Alb_compra_previo : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public List<Alb_compra_previo_lineas> Alb_compra_previo_lineas { get; set; }
    }

    /// <summary>
    /// Same reduced shape as Alb_compra_previo.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Ped_venta_previo : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public List<Ped_venta_previo_lineas> Ped_venta_previo_lineas { get; set; }
    }

    /// <summary>
    /// Keyed by a long Codigo, not by Serie and Numero; here Serie is an ordinary column.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Patron : Entidad
    {
        [Key]
        [DataMember]
        public long Codigo { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public short Periodicidad { get; set; }

        /// <summary>
        /// Each line's Fk_patron, a long, holds this pattern's Codigo.
        /// </summary>
        [ForeignKey("Fk_patron")]
        [DataMember]
        public List<Patron_lineas> Patron_lineas { get; set; }
    }

    /// <summary>
    /// Cash closing keyed by Guid. Its movements are found through their Fk_cierre.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Cierres_caja : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [ForeignKey("Fk_cierre")]
        [DataMember]
        public List<Movimientos_caja> Movimientos_caja { get; set; }
    }

    /// <summary>
    /// A cash movement from one Terminal. Fk_cierre is nullable, so a movement can exist without
    /// belonging to any closing.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Movimientos_caja : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public short Terminal { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public decimal Importe { get; set; }

        [DataMember]
        public Guid? Fk_cierre { get; set; }
    }

    /// <summary>
    /// Purchase contract line with article and quantity; no price or origin line.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Contratos_compra_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// Same columns as Contratos_compra_lineas.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Contratos_venta_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// Line of a simplified invoice; it has Importe but no Precio.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Facturas_simpl_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public decimal Importe { get; set; }
    }

    /// <summary>
    /// Line with article and quantity only.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Alb_compra_previo_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// Same columns as Alb_compra_previo_lineas.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Ped_venta_previo_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// Tied to its pattern through Fk_patron rather than through Serie and Numero.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Patron_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public long Fk_patron { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public decimal Precio { get; set; }
    }

    /// <summary>
    /// One class serves both sales and purchase forecasts through Venta_compra. Since Venta is 0, a
    /// forecast built without setting it counts as a sales forecast.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Previsione : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public VentaCompraEnum Venta_compra { get; set; }

        [DataMember]
        public List<Previsiones_lineas> Previsiones_lineas { get; set; }
    }

    /// <summary>
    /// Forecast line with article and quantity.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Previsiones_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Serie { get; set; }

        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public short Linea { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// A standalone Guid-keyed row of date, person, article and quantity, with no header or lines.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Copage : Entidad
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

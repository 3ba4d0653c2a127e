/*
 * Harvest delivery notes (Alb_liq), settlements (Liquidacione), campaigns, sections, estates with
 * their plots and crops, producers, price templates and payments on account, as serializable
 * entities. Delivery notes and settlements share one shape: a header keyed by Serie and Numero,
 * with lines keyed by their own Guid. Each line repeats the header's Serie and Numero, numbers
 * itself with Linea and points back to the header. A settlement line can name its source delivery
 * line through Fk_alb_liq_lin. Plots are keyed by estate plus plot code, and crops reach a plot
 * through both of those columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Cosecha y liquidaciones.

    [DataContract(IsReference = true)]
    public class Alb_liq : Entidad
    {
        /// <summary>
        /// Together with Numero, forms the note's key.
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

        [DataMember]
        public string Fk_transportista { get; set; }

        /// <summary>
        /// Fk_seccion and Fk_campaña are both ints. Campañas carries its own Fk_seccion, so a
        /// campaign row names one section.
        /// </summary>
        [DataMember]
        public int Fk_seccion { get; set; }

        [DataMember]
        public int Fk_campaña { get; set; }

        [DataMember]
        public int? Fk_centro { get; set; }

        /// <summary>
        /// Nullable here, but Liquidacione.Tipo_liquidacion is a plain short, so copying a null
        /// value across needs a value to be chosen.
        /// </summary>
        [DataMember]
        public short? Tipo_liquidacion { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }

        /// <summary>
        /// Carries no ForeignKey attribute. The lines hold Serie and Numero matching this key, plus
        /// a reference back to this header.
        /// </summary>
        [DataMember]
        public List<Alb_liq_lin> Alb_liq_lin { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Alb_liq_lin : Entidad
    {
        /// <summary>
        /// A line is keyed by its own Guid, not by Serie, Numero and Linea.
        /// </summary>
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
        /// Fk_finca and Fk_parcela are each nullable, while a plot in Fincas_parcelas is identified
        /// only by both values together.
        /// </summary>
        [DataMember]
        public int? Fk_finca { get; set; }

        [DataMember]
        public int? Fk_parcela { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public decimal Precio { get; set; }

        [DataMember]
        public decimal Importe { get; set; }

        /// <summary>
        /// Each parameter row's Id_linea holds this line's Id; there is one Valor per analysis
        /// parameter.
        /// </summary>
        [ForeignKey("Id_linea")]
        [DataMember]
        public List<Alb_liq_lin_parametros> Alb_liq_lin_parametros { get; set; }

        /// <summary>
        /// Safata rows are linked in the same way, through Id_linea.
        /// </summary>
        [ForeignKey("Id_linea")]
        [DataMember]
        public List<Alb_liq_lin_safata> Alb_liq_lin_safata { get; set; }

        /// <summary>
        /// Back-reference to the header. IsReference keeps the header serialized only once even
        /// though its lines point to it.
        /// </summary>
        [DataMember]
        public Alb_liq Alb_liq { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Alb_liq_lin_parametros : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Id_linea { get; set; }

        [DataMember]
        public int Fk_parametros_analisis { get; set; }

        [DataMember]
        public decimal Valor { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Alb_liq_lin_safata : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid Id_linea { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// Besides the Serie and Numero key, it has a long Id that is not marked [Key].
    /// Pagos_cuenta.Id_liquidacion has that same long type.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Liquidacione : Entidad
    {
        [Key]
        [DataMember]
        public string Serie { get; set; }

        [Key]
        [DataMember]
        public long Numero { get; set; }

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public int Fk_seccion { get; set; }

        [DataMember]
        public int Fk_campaña { get; set; }

        [DataMember]
        public int? Fk_centro { get; set; }

        [DataMember]
        public short Tipo_liquidacion { get; set; }

        [DataMember]
        public short Clase { get; set; }

        /// <summary>
        /// A bool defaults to false, so a new settlement is not definitive until the property is
        /// set.
        /// </summary>
        [DataMember]
        public bool Definitiva { get; set; }

        [DataMember]
        public byte Tipo_regimen_ss { get; set; }

        /// <summary>
        /// Nullable long, so a settlement may have no imported settlement number.
        /// </summary>
        [DataMember]
        public long? Num_liq_importacio { get; set; }

        [DataMember]
        public List<Liquidaciones_lineas> Liquidaciones_lineas { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Liquidaciones_lineas : Entidad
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
        public decimal Precio { get; set; }

        [DataMember]
        public decimal Importe { get; set; }

        /// <summary>
        /// Same type as Alb_liq_lin.Id; null when the line names no delivery line.
        /// </summary>
        [DataMember]
        public Guid? Fk_alb_liq_lin { get; set; }

        [DataMember]
        public Liquidacione Liquidacione { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Campañas : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// The section this campaign belongs to, by Seccione.Codigo type.
        /// </summary>
        [DataMember]
        public int Fk_seccion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Seccione : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// A string, like Productore.Tipo_seccion.
        /// </summary>
        [DataMember]
        public string Tipo_seccion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Finca : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Each plot's Fk_finca holds this estate's Codigo.
        /// </summary>
        [ForeignKey("Fk_finca")]
        [DataMember]
        public List<Fincas_parcelas> Fincas_parcelas { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Fincas_parcelas : Entidad
    {
        /// <summary>
        /// Fk_finca and Codigo together key a plot, so plot 1 of estate 7 and plot 1 of estate 8
        /// are different rows.
        /// </summary>
        [Key]
        [DataMember]
        public int Fk_finca { get; set; }

        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Nullable, so a plot may have no surface area recorded.
        /// </summary>
        [DataMember]
        public decimal? Superficie { get; set; }

        /// <summary>
        /// Two-column link: a crop row's Fk_finca and Fk_parcela together match this plot's
        /// Fk_finca and Codigo.
        /// </summary>
        [ForeignKey("Fk_finca, Fk_parcela")]
        [DataMember]
        public List<Fincas_cultivos> Fincas_cultivos { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Fincas_cultivos : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int Fk_finca { get; set; }

        [DataMember]
        public int Fk_parcela { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        /// <summary>
        /// Keyed by Guid, so one plot can hold several crop rows, told apart by Fecha and article.
        /// </summary>
        [DataMember]
        public DateTime Fecha { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Fincas_propuestas_modificacion : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int Fk_finca { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Ties a person to an estate with a percentage and a section type. It is keyed by its own
    /// Guid, so the same person and estate pair may appear in more than one row.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Productore : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int Fk_finca { get; set; }

        [DataMember]
        public string Tipo_seccion { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public decimal Porcentaje { get; set; }

        [DataMember]
        public string Codigo_externo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Plantilla_parametros_liq_valor : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int Fk_seccion { get; set; }

        [DataMember]
        public int Fk_campaña { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        /// <summary>
        /// Nullable, so a template price can apply to an article without any analysis parameter.
        /// </summary>
        [DataMember]
        public int? Fk_parametros_analisis { get; set; }

        [DataMember]
        public decimal Precio { get; set; }
    }

    /// <summary>
    /// A payment on account. Id_liquidacion is a nullable long, so a payment can exist without
    /// naming a settlement.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Pagos_cuenta : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public decimal Importe { get; set; }

        [DataMember]
        public long? Id_liquidacion { get; set; }
    }

    /// <summary>
    /// Un asiento de un registro de aceite, con las columnas de los de vino; Tipo_registro: su número.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Registro_aceite : Libros_movimientos
    {
    }
}

/*
 * Defines the master-data records the program stores and exchanges: articles, persons, assets,
 * projects, warehouses, tax codes, payment methods, places, user fields, tags and prices. Each
 * class is a plain property bag. [Key] marks the primary key for data-annotation mapping such as
 * Entity Framework, and two [Key] properties form a composite key. [ForeignKey] on a List names
 * the property in the child class that points back at the parent's key. Every property carries
 * [DataMember], and DataContract(IsReference = true) lets DataContractSerializer write an instance
 * met twice in a graph once and refer to it afterwards, so parents and their child lists travel
 * together. Other links are plain Fk_ fields whose types match the target key, with no navigation
 * property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using AgrocoopDataDTOs;

namespace AgrocoopEntities
{
    // Datos maestros.

    [DataContract(IsReference = true)]
    public class Articulo : Entidad
    {
        /// <summary>
        /// String key that Tarifas.Fk_articulo, FT_articulos.Fk_articulo,
        /// Escandallo_cabecera.Fk_articulo and Tags.Fk_articulo hold to point at this article.
        /// </summary>
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Optional group code of the same short type as the Fk_grupo_articulo half of
        /// Dtos_grupos_articulo_persona's key; a null value cannot match that non-nullable key
        /// part.
        /// </summary>
        [DataMember]
        public short? Fk_grupo_articulo { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }

        [DataMember]
        public decimal? Peso_teorico { get; set; }

        /// <summary>
        /// Paired with Persona.Fk_ivas_grupos_personas, this gives the two-part key of
        /// Ivas_grupos_articulo_persona, whose row yields the sales and purchase IVA codes for that
        /// combination.
        /// </summary>
        [DataMember]
        public short? Fk_ivas_grupos_articulos { get; set; }

        [DataMember]
        public short? Fk_denom_origen { get; set; }

        [DataMember]
        public string Color { get; set; }

        /// <summary>
        /// Holds the Tarifas rows whose Fk_articulo equals this Codigo; being a DataMember, the
        /// whole price list is serialized with the article.
        /// </summary>
        [ForeignKey("Fk_articulo")]
        [DataMember]
        public List<Tarifas> Tarifas { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Persona : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Dni { get; set; }

        [DataMember]
        public string Id_externo { get; set; }

        /// <summary>
        /// This role flag and the four that follow are bool?, so each role has three states: true,
        /// false and null, which is distinct from false.
        /// </summary>
        [DataMember]
        public bool? Cliente { get; set; }

        [DataMember]
        public bool? Proveedor { get; set; }

        [DataMember]
        public bool? Socio { get; set; }

        [DataMember]
        public bool? Representante { get; set; }

        [DataMember]
        public bool? Envasador { get; set; }

        /// <summary>
        /// Same string type as Codigo, so one Persona can point at another Persona row in the same
        /// table.
        /// </summary>
        [DataMember]
        public string Fk_representante { get; set; }

        /// <summary>
        /// Client and supplier roles keep separate payment methods, both int like
        /// Formas_de_pago.Codigo, and either may be null.
        /// </summary>
        [DataMember]
        public int? Fk_forma_pago_cliente { get; set; }

        [DataMember]
        public int? Fk_forma_pago_proveedor { get; set; }

        [DataMember]
        public short? Fk_retencion { get; set; }

        [DataMember]
        public short? Fk_ivas_grupos_personas { get; set; }

        /// <summary>
        /// Tariff number of the same byte? type as Tarifas.Tarifa, giving 0 to 255 or null, for
        /// matching price rows that carry a number instead of a person.
        /// </summary>
        [DataMember]
        public byte? Tarifa { get; set; }

        /// <summary>
        /// Rows of Personas_direcciones whose Fk_persona equals this Codigo; marked inactive
        /// addresses stay in the list.
        /// </summary>
        [ForeignKey("Fk_persona")]
        [DataMember]
        public List<Personas_direcciones> Personas_direcciones { get; set; }

        /// <summary>
        /// Bank account rows linked the same way, through Personas_cuentas.Fk_persona.
        /// </summary>
        [ForeignKey("Fk_persona")]
        [DataMember]
        public List<Personas_cuentas> Personas_cuentas { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Activo : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Fk_proyecto { get; set; }

        [DataMember]
        public DateTime? Fecha { get; set; }

        /// <summary>
        /// Non-nullable, so an asset read without a value holds 0 rather than null, unlike the
        /// optional Fecha.
        /// </summary>
        [DataMember]
        public decimal Importe { get; set; }
    }

    /// <summary>
    /// Each row is one dated amount for the asset whose Codigo is in Fk_activo; Activo has no list
    /// of these rows, so they are reached only through that code.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Activos_amortizaciones : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_activo { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public decimal Importe { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Proyecto : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Almacene : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Divisa : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Idioma : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Unidade : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Cat_fitosanitarios : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Asientos_cuentas_contables : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Pairs a code of its own with an article in Fk_articulo; Escandallo_cabecera rows hang from
    /// it through their Fk_ft_articulo.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FT_articulos : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [ForeignKey("Fk_ft_articulo")]
        [DataMember]
        public List<Escandallo_cabecera> Escandallo_cabecera { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Iva : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Rate and surcharge are kept as separate decimals; this record only stores them and
        /// performs no calculation.
        /// </summary>
        [DataMember]
        public decimal Porcentaje { get; set; }

        [DataMember]
        public decimal Recargo { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Ivas_grupos_articulos : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Ivas_grupos_personas : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Denom_origen : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Retencione : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public decimal Porcentaje { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Documentacion_tipos : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Short key referenced by Plantilla_repartos_lineas.Fk_asientos_codigos_reparto; each code may
    /// name a person and a project.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Asientos_codigos_reparto : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Fk_proyecto { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Plantilla_repartos : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Lines whose Fk_plantilla_repartos equals this Codigo, each giving a reparto code and its
        /// percentage.
        /// </summary>
        [ForeignKey("Fk_plantilla_repartos")]
        [DataMember]
        public List<Plantilla_repartos_lineas> Plantilla_repartos_lineas { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Plantilla_repartos_lineas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public short Fk_plantilla_repartos { get; set; }

        [DataMember]
        public short Fk_asientos_codigos_reparto { get; set; }

        /// <summary>
        /// Share assigned to the linked reparto code; several lines of one template each carry
        /// their own value.
        /// </summary>
        [DataMember]
        public decimal Porcentaje { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Personas_direcciones : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Plain bool defaulting to false, so a newly created address counts as active until it is
        /// set.
        /// </summary>
        [DataMember]
        public bool Inactiva { get; set; }
    }

    /// <summary>
    /// The two [Key] properties make the group pair the key, so there is at most one discount per
    /// person group and article group combination.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Dtos_grupos_articulo_persona : Entidad
    {
        [Key]
        [DataMember]
        public short Fk_grupo_persona { get; set; }

        [Key]
        [DataMember]
        public short Fk_grupo_articulo { get; set; }

        [DataMember]
        public decimal Descuento { get; set; }
    }

    /// <summary>
    /// Own int key; Fk_denom_origen is short, matching Denom_origen.Codigo.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Denom_origen_sellos : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public short Fk_denom_origen { get; set; }

        [DataMember]
        public string Codigo_rvc { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    /// <summary>
    /// Holds only its two-part key, so the presence of a row for a denomination and an article is
    /// the whole fact it records.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Denom_origen_variedad_limites : Entidad
    {
        [Key]
        [DataMember]
        public short Fk_denom_origen { get; set; }

        [Key]
        [DataMember]
        public string Fk_articulo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Formas_de_pago : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Aux_codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Municipio : Entidad
    {
        /// <summary>
        /// Keyed by a Guid, while Codigo_ine holds the separate text code.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public string Codigo_ine { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Pais : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    /// <summary>
    /// With both properties in the key, a municipality may have several postal codes and one postal
    /// code may appear under several municipalities, but each pair only once.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Codigos_postales : Entidad
    {
        [Key]
        [DataMember]
        public Guid Fk_municipio { get; set; }

        [Key]
        [DataMember]
        public string Codigo_postal { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Campos_usuario : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Byte value kept without interpretation in this class.
        /// </summary>
        [DataMember]
        public byte Tipo { get; set; }

        /// <summary>
        /// Choice rows whose Fk_campos_usuario equals this int Codigo.
        /// </summary>
        [ForeignKey("Fk_campos_usuario")]
        [DataMember]
        public List<Campos_usuario_opciones> Campos_usuario_opciones { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Personas_cuentas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Iban { get; set; }
    }

    /// <summary>
    /// Persona has no list of these rows, so contacts are not reached through a Persona instance's
    /// navigation properties.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Personas_contactos : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Nombre { get; set; }

        [DataMember]
        public int Cargo { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Email2 { get; set; }
    }

    /// <summary>
    /// The key is the pair of IVA groups; Iva_ventas and Iva_compras are shorts like Iva.Codigo,
    /// giving one sales and one purchase IVA per combination.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Ivas_grupos_articulo_persona : Entidad
    {
        [Key]
        [DataMember]
        public short Fk_ivas_grupos_personas { get; set; }

        [Key]
        [DataMember]
        public short Fk_ivas_grupos_articulos { get; set; }

        [DataMember]
        public short Iva_ventas { get; set; }

        [DataMember]
        public short Iva_compras { get; set; }
    }

    /// <summary>
    /// Un precio desde una fecha y una cantidad: de la persona o, sin ella, del número de tarifa.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Tarifas : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Column named by Articulo.Tarifas' [ForeignKey], so these rows appear in that article's
        /// list.
        /// </summary>
        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        /// <summary>
        /// Nullable tariff number used by rows with no person, as in Persona.Tarifa.
        /// </summary>
        [DataMember]
        public byte? Tarifa { get; set; }

        [DataMember]
        public TipoTarifaEnum Tipo_tarifa { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public decimal Cantidad { get; set; }

        [DataMember]
        public decimal Precio { get; set; }

        [DataMember]
        public decimal Descuento { get; set; }

        /// <summary>
        /// Marks whether Precio already contains IVA, so readers know which base the stored price
        /// uses.
        /// </summary>
        [DataMember]
        public bool Iva_incluido { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Campos_usuario_opciones : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int Fk_campos_usuario { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Tags_descripciones : Entidad
    {
        /// <summary>
        /// The description text is itself the key, so Tags.Fk_tags_descripciones holds the text,
        /// and changing a description means changing the key.
        /// </summary>
        [Key]
        [DataMember]
        public string Descripcion { get; set; }
    }

    /// <summary>
    /// One row links a tag description to a person or an article through the string codes in
    /// Fk_persona and Fk_articulo.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Tags : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_tags_descripciones { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }
    }
}

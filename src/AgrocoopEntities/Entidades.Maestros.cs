using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Datos maestros.

    [DataContract(IsReference = true)]
    public class Articulo : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        [DataMember]
        public short? Fk_grupo_articulo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Persona : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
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

        [DataMember]
        public decimal Importe { get; set; }
    }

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
    }

    [DataContract(IsReference = true)]
    public class Idioma : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Unidade : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Cat_fitosanitarios : Entidad
    {
        [Key]
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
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
    }

    [DataContract(IsReference = true)]
    public class Ivas_grupos_articulos : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Ivas_grupos_personas : Entidad
    {
        [Key]
        [DataMember]
        public short Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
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
    }

    [DataContract(IsReference = true)]
    public class Dtos_grupos_articulo_persona : Entidad
    {
        [Key]
        [DataMember]
        public short Fk_grupo_persona { get; set; }

        [Key]
        [DataMember]
        public short Fk_grupo_articulo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Denom_origen_sellos : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }
    }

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
    }

    [DataContract(IsReference = true)]
    public class Municipio : Entidad
    {
        [Key]
        [DataMember]
        public Guid Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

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
    }
}

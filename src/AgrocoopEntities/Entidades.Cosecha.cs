using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Cosecha y liquidaciones.

    [DataContract(IsReference = true)]
    public class Alb_liq : Entidad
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
        public List<Alb_liq_lin> Alb_liq_lin { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Alb_liq_lin : Entidad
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
        public Alb_liq Alb_liq { get; set; }
    }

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
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Campañas : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Seccione : Entidad
    {
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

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
    }

    [DataContract(IsReference = true)]
    public class Fincas_parcelas : Entidad
    {
        [Key]
        [DataMember]
        public int Fk_finca { get; set; }

        [Key]
        [DataMember]
        public int Codigo { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Fincas_cultivos : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Productore : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Plantilla_parametros_liq_valor : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Pagos_cuenta : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }
}

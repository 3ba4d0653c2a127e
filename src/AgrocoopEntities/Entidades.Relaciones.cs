/*
 * Declares serializable record types tied to a person through the string Fk_persona: attached
 * files, incidents, per-user incident types, representative visits, report-type settings and
 * clock-ins. Each derives from Entidad, so the data layer reads rows into these objects marked
 * Unchanged and writes them back according to their change state, finding the table by the class
 * name. IsReference on the data contract keeps object identity when the same instance is reached
 * twice in a serialized graph.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    // Relaciones con clientes.

    [DataContract(IsReference = true)]
    public class Documentacion : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public string Fk_articulo { get; set; }

        [DataMember]
        public string Fichero { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Incidencia : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        [DataMember]
        public string Tipo { get; set; }

        [DataMember]
        public string Proyecto { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

        /// <summary>
        /// Usuario here is a nullable int, whereas Usuario_incidencia.Usuario is a string, so
        /// values can't be matched between the two without conversion.
        /// </summary>
        [DataMember]
        public int? Usuario { get; set; }

        [DataMember]
        public bool Controlada { get; set; }

        [DataMember]
        public bool Seguro { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Usuario_incidencia : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Usuario { get; set; }

        [DataMember]
        public string Tipo { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Representante_visita : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_representante { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Tipo_informe_parametros : Entidad
    {
        /// <summary>
        /// Codigo is an int key that nothing here generates; Automatico is the only other column.
        /// </summary>
        [Key]
        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public bool Automatico { get; set; }
    }

    /// <summary>
    /// Tipo: "E" entrada, "S" salida, "A" ausencia planificada.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Fichaje : Entidad
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Fk_persona { get; set; }

        [DataMember]
        public DateTime Fecha { get; set; }

        /// <summary>
        /// Holds one of the codes listed above; the string type doesn't enforce them, so any value
        /// is stored as given.
        /// </summary>
        [DataMember]
        public string Tipo { get; set; }

        [DataMember]
        public string Incidencia { get; set; }

        [DataMember]
        public string Perfil { get; set; }
    }
}

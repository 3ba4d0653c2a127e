/*
 * Defines the entity classes of the user database: users, each user's applications with the
 * companies allowed in each, notes, saved grid and panel layouts, and one version row per
 * application. Each class derives from Entidad, marks its key with [Key] and exposes its columns
 * as [DataMember] properties. ActualizarBDMelnolix passes the namespace of Usuario to
 * Tabla.TiposDe when it updates the schema, so these classes share that namespace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using AgrocoopEntities;

namespace CDMelnolixEntities
{
    // Las tablas de la base de datos de usuarios.

    [DataContract(IsReference = true)]
    public class Usuario : Entidad
    {
        [Key]
        [DataMember]
        public string Id_usuario { get; set; }

        [DataMember]
        public string Nombre { get; set; }

        [DataMember]
        public string Password { get; set; }
    }

    /// <summary>
    /// Una aplicación que el usuario puede usar, con las empresas que puede abrir en ella.
    /// </summary>
    [DataContract(IsReference = true)]
    public class App_Usuario : Entidad
    {
        /// <summary>
        /// The key is the pair Id_usuario and Aplicacion, so a user has at most one row per
        /// application.
        /// </summary>
        [Key]
        [DataMember]
        public string Id_usuario { get; set; }

        [Key]
        [DataMember]
        public string Aplicacion { get; set; }

        /// <summary>
        /// IsReference on both classes lets DataContractSerializer write this list and the back
        /// reference App_Empresa.App_Usuario as references, so the cycle is serialized once instead
        /// of looping.
        /// </summary>
        [DataMember]
        public List<App_Empresa> App_Empresa { get; set; }
    }

    [DataContract(IsReference = true)]
    public class App_Empresa : Entidad
    {
        [Key]
        [DataMember]
        public string Id_usuario { get; set; }

        [Key]
        [DataMember]
        public string Aplicacion { get; set; }

        /// <summary>
        /// La base de datos de la empresa.
        /// </summary>
        [Key]
        [DataMember]
        public string Empresa { get; set; }

        [DataMember]
        public App_Usuario App_Usuario { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Notas : Entidad
    {
        /// <summary>
        /// Notes are keyed by a Guid alone; application, user and form are plain columns, so one
        /// user may hold any number of notes per form.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Aplicacion { get; set; }

        [DataMember]
        public string Id_usuario { get; set; }

        [DataMember]
        public string Formulario { get; set; }

        [DataMember]
        public string Texto { get; set; }

        [DataMember]
        public DateTime? Fecha { get; set; }
    }

    /// <summary>
    /// La disposición guardada de una rejilla o un panel de un formulario.
    /// </summary>
    [DataContract(IsReference = true)]
    public class GridsPaneles : Entidad
    {
        /// <summary>
        /// Four-part key: a layout saved with the same application, user, form and name is the same
        /// row.
        /// </summary>
        [Key]
        [DataMember]
        public string Nombre_aplicacion { get; set; }

        [Key]
        [DataMember]
        public string Id_usuario { get; set; }

        [Key]
        [DataMember]
        public string Formulario { get; set; }

        [Key]
        [DataMember]
        public string Nombre { get; set; }

        [DataMember]
        public string Configuracion { get; set; }
    }

    [DataContract(IsReference = true)]
    public class Actualizaciones : Entidad
    {
        /// <summary>
        /// One row per application name, holding a single Version and its date.
        /// </summary>
        [Key]
        [DataMember]
        public string Nombre_aplicacion { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public DateTime? Fecha { get; set; }
    }
}

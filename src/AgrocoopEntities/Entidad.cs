using System.Runtime.Serialization;

namespace AgrocoopEntities
{
    [DataContract]
    public enum ObjectState
    {
        [EnumMember]
        Unchanged = 0,
        [EnumMember]
        Added = 1,
        [EnumMember]
        Modified = 2,
        [EnumMember]
        Deleted = 4
    }

    [DataContract(IsReference = true)]
    public class ObjectChangeTracker
    {
        [DataMember]
        public ObjectState State { get; set; }
    }

    /// <summary>
    /// Una fila de una tabla que lleva consigo su estado: una entidad nueva está Added, una leída de la
    /// base de datos Unchanged; guardarla (Entities.Guarda) aplica ese estado.
    /// </summary>
    [DataContract(IsReference = true)]
    public abstract class Entidad
    {
        private ObjectChangeTracker changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get { return changeTracker ?? (changeTracker = new ObjectChangeTracker { State = ObjectState.Added }); }
            set { changeTracker = value; }
        }
    }
}

/*
 * Wraps call results for transport: ObjGlobal turns any value into DataContract XML text plus its
 * assembly-qualified type name and reads it back as a requested type, while ClsEstado carries a
 * typed value directly. Both offer an Intenta helper that runs an action and turns an exception
 * into a failed state with its message. Serializa and DeSerializa work on Valor and TipoValor, the
 * Aux pair on ValorAux and TipoValorAux, through the same private Escribe and Lee.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Globales
{
    /// <summary>
    /// Resultado de una llamada: un valor serializado, un valor auxiliar, el estado, un mensaje y las
    /// excepciones que se le hayan añadido.
    /// </summary>
    [DataContract]
    public class ObjGlobal
    {
        [DataMember]
        public string Valor { get; set; }

        [DataMember]
        public string TipoValor { get; set; }

        [DataMember]
        public string ValorAux { get; set; }

        [DataMember]
        public string TipoValorAux { get; set; }

        [DataMember]
        public bool Estado { get; set; }

        [DataMember]
        public string Mensaje { get; set; }

        [DataMember]
        public List<string> Excepciones { get; set; }

        public ObjGlobal()
        {
        }

        /// <summary>
        /// Within this class, only this constructor and a successful Intenta set Estado true; the
        /// parameterless constructor leaves it false.
        /// </summary>
        public ObjGlobal(object valor)
        {
            Serializa(valor);
            Estado = true;
        }

        /// <summary>
        /// Como ClsEstado.Intenta, con el resultado serializado.
        /// </summary>
        public static ObjGlobal Intenta(Func<object> accion)
        {
            var resultado = new ObjGlobal();
            try
            {
                // Serializa is inside the try, so a value the serializer rejects also ends as a
                // failed result. Unlike ClsEstado.Intenta, nothing is logged and the inner message
                // isn't added to Mensaje, though the full text goes to Excepciones.
                resultado.Serializa(accion());
                resultado.Estado = true;
            }
            catch (Exception ex)
            {
                resultado.Mensaje = ex.Message;
                resultado.AddException(ex);
            }
            return resultado;
        }

        public void Serializa(object valor)
        {
            Valor = Escribe(valor);
            TipoValor = valor == null ? null : valor.GetType().AssemblyQualifiedName;
        }

        public void SerializaAux(object valor)
        {
            ValorAux = Escribe(valor);
            TipoValorAux = valor == null ? null : valor.GetType().AssemblyQualifiedName;
        }

        public T DeSerializa<T>()
        {
            return (T)Lee(Valor, TipoValor, typeof(T));
        }

        public T DeSerializaAux<T>()
        {
            return (T)Lee(ValorAux, TipoValorAux, typeof(T));
        }

        public void AddException(Exception ex)
        {
            // Excepciones stays null until the first exception is added.
            Excepciones = Excepciones ?? new List<string>();
            Excepciones.Add(ex.ToString());
        }

        private static string Escribe(object valor)
        {
            if (valor == null)
            {
                return null;
            }

            var texto = new StringBuilder();
            // The writer is disposed before texto is read, which flushes the last of the XML into
            // the builder.
            using (var writer = XmlWriter.Create(texto))
            {
                new DataContractSerializer(valor.GetType()).WriteObject(writer, valor);
            }
            return texto.ToString();
        }

        private static object Lee(string valor, string tipoValor, Type tipo)
        {
            if (valor == null)
            {
                // A null Valor reads back as the default: 0 or false for value types, null
                // otherwise.
                return tipo.IsValueType ? Activator.CreateInstance(tipo) : null;
            }

            // El tipo con que se serializó, cuando se conoce aquí; si no, el que pide quien lee.
            var tipoSerializado = tipoValor == null ? null : Type.GetType(tipoValor, false);
            // Falls back to the requested type when the stored name doesn't resolve or names a
            // type not assignable to it; a value written as a subclass and read as its base still
            // uses the subclass, whose root element the XML carries.
            if (tipoSerializado == null || !tipo.IsAssignableFrom(tipoSerializado))
            {
                tipoSerializado = tipo;
            }

            using (var reader = XmlReader.Create(new StringReader(valor)))
            {
                return new DataContractSerializer(tipoSerializado).ReadObject(reader);
            }
        }
    }

    [DataContract]
    public class ClsEstado<T>
    {
        [DataMember]
        public bool Estado { get; set; }

        [DataMember]
        public string Mensaje { get; set; }

        [DataMember]
        public T Tag { get; set; }

        /// <summary>
        /// El resultado de la acción en Tag y Estado true; si falla, Estado false y el mensaje del error.
        /// </summary>
        public static ClsEstado<T> Intenta(Func<T> accion)
        {
            try
            {
                return new ClsEstado<T> { Estado = true, Tag = accion() };
            }
            catch (Exception ex)
            {
                // The error is logged before returning; Tag stays default and Estado false.
                new Logger().LogException(ex);
                // Only one level of inner exception is added, giving "Outer message - Inner
                // message".
                return new ClsEstado<T> { Mensaje = ex.InnerException != null ? ex.Message + " - " + ex.InnerException.Message : ex.Message };
            }
        }
    }
}

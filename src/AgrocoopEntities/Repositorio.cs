using System;
using System.Collections.Generic;
using System.Linq;
using Globales.ClasesGlobales.Documentos;
using GlobalesServicios;

namespace AgrocoopEntities
{
    /// <summary>
    /// Lo que todo repositorio tiene: la base de datos y las variables de la sesión.
    /// </summary>
    public class Repositorio
    {
        protected Entities db;

        protected VariablesServicio Variables;

        public Repositorio(Entities db, VariablesServicio variables)
        {
            this.db = db;
            Variables = variables;
        }
    }

    /// <summary>
    /// Lo que sirve a toda entidad: saber si existe por su clave y leerla por su código de importación
    /// (Aux_codigo).
    /// </summary>
    public class Repositorio<T> : Repositorio where T : Entidad
    {
        public Repositorio(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool Existe(params object[] claves)
        {
            return db.Existe(typeof(T), claves);
        }

        public bool ExistsCodigo(object codigo)
        {
            return Existe(codigo);
        }

        public T GetByAuxCodigo(object auxCodigo)
        {
            return db.Lista<T>("`Aux_codigo` = @p0", auxCodigo).FirstOrDefault();
        }
    }

    /// <summary>
    /// Lo que sirve a todo documento de serie y número: las consultas de sus líneas.
    /// </summary>
    public class RepositorioDocumento<T> : Repositorio<T> where T : Entidad
    {
        public RepositorioDocumento(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<LineaDocumentoDTO> GetLineasFromSerieNumero(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public List<LineaDocumentoDTO> GetLineasAsociadasFromSerieNumero(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public List<LineaDocumentoDTO> GetLineasPersona(string persona, byte? estado)
        {
            throw new NotImplementedException();
        }
    }
}

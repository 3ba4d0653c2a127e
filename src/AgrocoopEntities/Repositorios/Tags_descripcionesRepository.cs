using System;
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Tags_descripcionesRepository : Repositorio
    {
        public Tags_descripcionesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<V_ArticulosNombre> Tags_GetArticulosByTag(string tag)
        {
            throw new NotImplementedException();
        }

        public List<V_Personas> Tags_GetPersonasByTag(string tag, string CodigoRepresentanteConectado)
        {
            throw new NotImplementedException();
        }

        public List<string> Tags_descripciones_GetDesc()
        {
            throw new NotImplementedException();
        }
    }
}

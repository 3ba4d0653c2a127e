using System;
using System.Collections.Generic;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class DocumentacionRepository : Repositorio<Documentacion>
    {
        public DocumentacionRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public ClsEstado<object> Documentacion_DeleteDocumentacionFromDate(DateTime date)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<object> Documentacion_GenerateDocumentacionFromFiles()
        {
            throw new NotImplementedException();
        }

        public List<Documentacion> Documentacion_GetByIdCliente(string codigo)
        {
            throw new NotImplementedException();
        }

        public List<V_Documentacion> Documentacion_GetDocumentacionGeneral()
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Documentacion> UpdateClienteArticulo(Documentacion objCliente, Documentacion objArticulo)
        {
            throw new NotImplementedException();
        }
    }
}

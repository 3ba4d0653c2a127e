using System;
using System.Collections.Generic;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Usuario_incidenciaRepository : Repositorio<Usuario_incidencia>
    {
        public Usuario_incidenciaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public void Usuario_incidencia_GetByUsuario(string usuario, out List<Usuario_incidencia> incidencias, out List<string> personas)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Usuario_incidencia> Usuario_incidencia_Update(string usuario, List<Usuario_incidencia> tipoIncidencias, List<string> listPersonas)
        {
            throw new NotImplementedException();
        }
    }
}

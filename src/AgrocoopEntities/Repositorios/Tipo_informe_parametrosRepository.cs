using System;
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Tipo_informe_parametrosRepository : Repositorio<Tipo_informe_parametros>
    {
        public Tipo_informe_parametrosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<Tipo_informe_parametros> GetInformesActualizar()
        {
            throw new NotImplementedException();
        }
    }
}

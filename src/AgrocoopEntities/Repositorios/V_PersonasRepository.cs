using System;
using System.Collections.Generic;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_PersonasRepository : Repositorio
    {
        public V_PersonasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<V_Personas> V_Personas_GetByIds(List<string> codigosPersona)
        {
            throw new NotImplementedException();
        }

        public List<V_Personas> V_Personas_GetByTipoPersona(TipoPersona tipoPersona)
        {
            throw new NotImplementedException();
        }
    }
}

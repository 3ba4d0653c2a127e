using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ExpedienteRepository : Repositorio
    {
        public ExpedienteRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetListadoExpedientes(List<ExpedientesCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetListadoExpedientesByIds(List<Guid> idExpedientes, ListadosEnum tipo)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Representante_visitaRepository : Repositorio<Representante_visita>
    {
        public Representante_visitaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool Representante_visita_CheckAgentVisitsAllClients(string representante, IEnumerable<string> listCodigosPersona)
        {
            throw new NotImplementedException();
        }

        public List<Representante_visita> Representante_visita_GetVisitasByIdRepresentante(string idRepresentante, int year, int month)
        {
            throw new NotImplementedException();
        }

        public List<RepresentanteVisitasClienteService> Representante_visita_GetVisitasReportRepresentantesByFechas(List<string> listRepresentantes, DateTime fechaDesde, DateTime fechaHasta)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Representante_visita> Representante_visita_UpdateAll(string representante, int year, int month, IList<Representante_visita> listVisitas)
        {
            throw new NotImplementedException();
        }
    }
}

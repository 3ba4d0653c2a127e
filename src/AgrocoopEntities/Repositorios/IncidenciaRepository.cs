using System;
using System.Collections.Generic;
using Globales.ClasesGlobales.Documentos;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class IncidenciaRepository : Repositorio<Incidencia>
    {
        public IncidenciaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<LineaDocumentoDTO> GetLineasPersona(string persona)
        {
            return Lineas("`Documento` = @p0 AND `Persona` = @p1", persona);
        }

        public InformeSegurosTotal Incidencias_GetInformeSeguros()
        {
            throw new NotImplementedException();
        }

        public ClsEstado<V_IncidenciasDescripciones> Incidencias_UpdateIncidencia(Incidencia Pr)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Incidencia> Incidencias_UpdateIncidencias(List<Incidencia> incidencias)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Incidencia> Incidencias_UpdateIncidenciasControl(IEnumerable<V_IncidenciaControl> list)
        {
            throw new NotImplementedException();
        }
    }
}

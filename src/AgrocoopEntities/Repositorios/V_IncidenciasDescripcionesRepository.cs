using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_IncidenciasDescripcionesRepository : Repositorio
    {
        public V_IncidenciasDescripcionesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            throw new NotImplementedException();
        }

        public List<V_IncidenciasDescripciones> GetFechasPag(ushort nPag, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros, int? Usuario)
        {
            throw new NotImplementedException();
        }

        public int GetFechasTopPages(DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros, int? Usuario)
        {
            throw new NotImplementedException();
        }

        public List<V_IncidenciaControl> V_IncidenciasDescripciones_GetIncidenciasControl(List<string> Proyectos, string TipoIncidencia)
        {
            throw new NotImplementedException();
        }
    }
}

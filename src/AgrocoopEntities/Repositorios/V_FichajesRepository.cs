using System;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_FichajesRepository : Repositorio
    {
        public V_FichajesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetHojasFichajes(Condicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetHojasFichajesPlanificacionAusencias(Condicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSet_FICHAJES_INFORME_NUM_PERFILES(Condicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSet_Informe_Incidencias(Condicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSet_Informe_Trabajador(Condicion condicion)
        {
            throw new NotImplementedException();
        }
    }
}

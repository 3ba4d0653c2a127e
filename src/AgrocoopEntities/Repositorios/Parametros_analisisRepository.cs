using System;
using System.Collections.Generic;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Parametros_analisisRepository : Repositorio<Parametros_analisis>
    {
        public Parametros_analisisRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<ColCombo> GetColComboParametrosBySeccion(string tiposeccion)
        {
            throw new NotImplementedException();
        }

        public List<ParametroAnalisis> GetParametrosBySeccion(string tiposeccion)
        {
            throw new NotImplementedException();
        }
    }
}

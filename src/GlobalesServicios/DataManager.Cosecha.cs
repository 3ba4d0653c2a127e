using System;
using System.Collections.Generic;
using AgrocoopEntities;
using Globales;

namespace GlobalesServicios
{
    /// <summary>
    /// Albaranes de cosecha, secciones y campañas.
    /// </summary>
    public partial class DataManager
    {
        public ClsEstado<Alb_liq> DelAlbLiq(Alb_liq Obj)
        {
            throw new NotImplementedException();
        }

        public bool Existe_seccion(int seccion)
        {
            throw new NotImplementedException();
        }

        public Alb_liq GetAlbLiq(string Serie, long Numero)
        {
            throw new NotImplementedException();
        }

        public List<Campañas> GetCampañasSeccion(int seccion)
        {
            throw new NotImplementedException();
        }

        public List<Alb_liq> GetListAlbLiq()
        {
            throw new NotImplementedException();
        }

        public long GetNumeroSerieAlbLiq(string Serie)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Alb_liq> UpdateAlbLiq(Alb_liq Obj)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * DataManager members for Alb_liq records, sections and campaigns: reads go through db or
 * Alb_liqRepository, and saving and deleting share UpdateAlbLiq, which wraps db.Guarda in
 * ClsEstado.Intenta.
 */
using System.Collections.Generic;
using AgrocoopDataDTOs;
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
            // The state is set before Intenta runs, so a null Obj or ChangeTracker throws to the
            // caller instead of returning a failed ClsEstado; a failed delete returns Estado false
            // with the message.
            Obj.ChangeTracker.State = ObjectState.Deleted;
            return UpdateAlbLiq(Obj);
        }

        public bool Existe_seccion(int seccion)
        {
            return db.Existe(typeof(Seccione), seccion);
        }

        public Alb_liq GetAlbLiq(string Serie, long Numero)
        {
            return new Alb_liqRepository(db, Variables).GetByIdIncludes(Serie, Numero);
        }

        public List<Campañas> GetCampañasSeccion(int seccion)
        {
            return new Alb_liqRepository(db, Variables).Campañas_GetCampañasBySeccion(seccion);
        }

        public List<Alb_liq> GetListAlbLiq()
        {
            return db.Lista<Alb_liq>();
        }

        public long GetNumeroSerieAlbLiq(string Serie)
        {
            return GetNumeroLibreSeries(Serie, TipoSerie.AL);
        }

        public ClsEstado<Alb_liq> UpdateAlbLiq(Alb_liq Obj)
        {
            return ClsEstado<Alb_liq>.Intenta(() =>
            {
                db.Guarda(Obj);
                return Obj;
            });
        }
    }
}

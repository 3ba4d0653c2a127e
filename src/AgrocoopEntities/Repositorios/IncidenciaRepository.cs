/*
 * Handles insurance incident data: a count of insured incidents with how many are controlled,
 * saving one incident or a batch, and setting only the Controlada flag of many. Single and flag
 * updates run inside ClsEstado.Intenta, and the returned status carries the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

        public InformeSegurosTotal Incidencias_GetInformeSeguros()
        {
            // SUM over Controlada counts the controlled rows. With no insured incidents COUNT
            // gives 0 but SUM gives NULL. The single aggregate row is taken by index.
            return db.Consulta<InformeSegurosTotal>("SELECT COUNT(*) AS `Incidencias`, SUM(`Controlada`) AS `Controladas` FROM `Incidencia` WHERE `Seguro`")[0];
        }

        public ClsEstado<V_IncidenciasDescripciones> Incidencias_UpdateIncidencia(Incidencia incidencia)
        {
            return ClsEstado<V_IncidenciasDescripciones>.Intenta(() =>
            {
                db.Guarda(incidencia);
                // After the save, the incident is re-read from the description view, so the caller
                // receives the view's fields rather than the saved entity.
                return db.Consulta<V_IncidenciasDescripciones>("SELECT * FROM `V_IncidenciasDescripciones` WHERE `Id` = @p0", incidencia.Id).FirstOrDefault();
            });
        }

        public ClsEstado<Incidencia> Incidencias_UpdateIncidencias(List<Incidencia> incidencias)
        {
            return GuardaTodo<Incidencia>(incidencias, null);
        }

        public ClsEstado<Incidencia> Incidencias_UpdateIncidenciasControl(IEnumerable<V_IncidenciaControl> list)
        {
            return ClsEstado<Incidencia>.Intenta(() =>
            {
                db.EnTransaccion(() =>
                {
                    foreach (var incidencia in list)
                    {
                        // Only the flag is written, one UPDATE per Id, and all of them run inside
                        // one db.EnTransaccion call.
                        db.Ejecuta("UPDATE `Incidencia` SET `Controlada` = @p0 WHERE `Id` = @p1", incidencia.Controlada, incidencia.Id);
                    }
                });
                return null;
            });
        }
    }
}

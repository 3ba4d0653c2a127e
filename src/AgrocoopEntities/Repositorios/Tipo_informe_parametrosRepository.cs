/*
 * Repository over Tipo_informe_parametros whose one query returns the rows flagged Automatico,
 * ordered by Codigo.
 */
using System;
using System.Collections.Generic;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Tipo_informe_parametrosRepository : Repositorio<Tipo_informe_parametros>
    {
        public Tipo_informe_parametrosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Los informes que se imprimen solos.
        /// </summary>
        public List<Tipo_informe_parametros> GetInformesActualizar()
        {
            // The bare column `Automatico` is the whole condition, so rows where it is NULL or
            // zero are left out.
            return db.Lista<Tipo_informe_parametros>("`Automatico` ORDER BY `Codigo`");
        }
    }
}

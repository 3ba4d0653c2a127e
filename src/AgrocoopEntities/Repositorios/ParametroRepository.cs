using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ParametroRepository : Repositorio<Parametro>
    {
        public ParametroRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Una vez al día, si hay algún informe automático: si hoy aún no, la fecha pasa a hoy y es true.
        /// </summary>
        public bool UpdateFechaIfHasToPrintAutomatico()
        {
            return db.Ejecuta("UPDATE `Parametro` SET `Fecha_informes_automaticos` = CURDATE() WHERE (`Fecha_informes_automaticos` IS NULL OR `Fecha_informes_automaticos` < CURDATE()) "
                + "AND EXISTS (SELECT 1 FROM `Tipo_informe_parametros` WHERE `Automatico`)") > 0;
        }
    }
}

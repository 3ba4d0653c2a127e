/*
 * Finds the Fk_denom_origen of the seal whose Codigo_rvc matches.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Denom_origen_sellosRepository : Repositorio<Denom_origen_sellos>
    {
        public Denom_origen_sellosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public short GetCodigoDoByCodigoRvc(string codigoRvc)
        {
            // The value goes through Convert.ToInt16, so it must fit in a short.
            return Convert.ToInt16(db.Escalar("SELECT `Fk_denom_origen` FROM `Denom_origen_sellos` WHERE `Codigo_rvc` = @p0", codigoRvc));
        }
    }
}

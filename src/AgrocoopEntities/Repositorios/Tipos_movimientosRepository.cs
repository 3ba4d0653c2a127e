using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Tipos_movimientosRepository : Repositorio<Tipos_movimientos>
    {
        public Tipos_movimientosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// El número siguiente del tipo de movimiento, sin tomarlo: GuardaNumero lo toma.
        /// </summary>
        public long GetNumeroLibre(string tipomov)
        {
            return Convert.ToInt64(db.Escalar("SELECT COALESCE(MAX(`Ultimo_numero`), 0) + 1 FROM `Tipos_movimientos` WHERE `Codigo` = @p0", tipomov));
        }

        /// <summary>
        /// Guarda el último número usado del tipo de movimiento; false si el tipo no existe.
        /// </summary>
        public bool GuardaNumero(string tipomov, long Valor)
        {
            return db.Ejecuta("UPDATE `Tipos_movimientos` SET `Ultimo_numero` = @p0 WHERE `Codigo` = @p1", Valor, tipomov) > 0;
        }
    }
}

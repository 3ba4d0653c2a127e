/*
 * Answers whether an accounting entry header exists for a given fiscal year and entry number.
 */
using System;
using System.Linq;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Asientos_cabeceraRepository : Repositorio<Asientos_cabecera>
    {
        public Asientos_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool Asientos_cartera_ExistsNumAsiento(short codigoEjercicio, decimal numeroAsiento)
        {
            // Loads the headers whose Ejercicio and Numero match @p0 and @p1, and returns true
            // when at least one comes back.
            return db.Lista<Asientos_cabecera>("`Ejercicio` = @p0 AND `Numero` = @p1", codigoEjercicio, numeroAsiento).Any();
        }
    }
}

/*
 * Handles farm plot rows using only the generic Repositorio base operations.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Fincas_parcelasRepository : Repositorio<Fincas_parcelas>
    {
        public Fincas_parcelasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

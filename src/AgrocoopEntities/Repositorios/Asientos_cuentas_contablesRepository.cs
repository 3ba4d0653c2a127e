/*
 * Repository for Asientos_cuentas_contables that only passes the context and variables to the
 * generic Repositorio.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Asientos_cuentas_contablesRepository : Repositorio<Asientos_cuentas_contables>
    {
        public Asientos_cuentas_contablesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

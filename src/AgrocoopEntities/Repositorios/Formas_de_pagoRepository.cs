/*
 * Handles payment method rows; all behaviour comes from the generic Repositorio base.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Formas_de_pagoRepository : Repositorio<Formas_de_pago>
    {
        public Formas_de_pagoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }
    }
}

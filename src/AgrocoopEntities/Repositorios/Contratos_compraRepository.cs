/*
 * Loads a purchase contract with its includes by its two-part key, series first, then number.
 */
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Contratos_compraRepository : Repositorio<Contratos_compra>
    {
        public Contratos_compraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Contratos_compra Contratos_compra_GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }
    }
}

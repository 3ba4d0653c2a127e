/*
 * Repository over Retencione entities on the shared db and variables; its one added method hands
 * an AuxCodigo lookup straight to the base GetByAuxCodigo.
 */
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class RetencioneRepository : Repositorio<Retencione>
    {
        public RetencioneRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Retencione Retenciones_GetByAuxCodigo(string auxCodigo)
        {
            return GetByAuxCodigo(auxCodigo);
        }
    }
}

/*
 * Finds a producer by finca, section type and external code.
 */
using System.Linq;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ProductoreRepository : Repositorio<Productore>
    {
        public ProductoreRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Productore GetByIdExterno(int idFinca, string tipoSeccion, string codigoExterno)
        {
            // Returns the first matching producer, or null when there is none.
            return db.Lista<Productore>("`Fk_finca` = @p0 AND `Tipo_seccion` = @p1 AND `Codigo_externo` = @p2", idFinca, tipoSeccion, codigoExterno).FirstOrDefault();
        }
    }
}

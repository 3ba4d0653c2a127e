using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Relacion_Conceptos_propios_bancoRepository : Repositorio<Relacion_Conceptos_propios_banco>
    {
        public Relacion_Conceptos_propios_bancoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool ExistsRelacion(long Id, string fkEntidad, short fkConcepto, string idConceptoBanco)
        {
            throw new NotImplementedException();
        }
    }
}

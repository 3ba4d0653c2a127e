using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Asientos_codigos_repartoRepository : Repositorio<Asientos_codigos_reparto>
    {
        public Asientos_codigos_repartoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public short? Asientos_codigos_reparto_GetByPersona(string codigoPersona)
        {
            throw new NotImplementedException();
        }

        public short? Asientos_codigos_reparto_GetByProyecto(string codigoPersona)
        {
            throw new NotImplementedException();
        }
    }
}

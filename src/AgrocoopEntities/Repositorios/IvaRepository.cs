using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class IvaRepository : Repositorio<Iva>
    {
        public IvaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Iva GetByGrupoIvaComprasPersonaGrupoIvaArticulo(string Persona, string Articulo)
        {
            throw new NotImplementedException();
        }

        public Iva GetByGrupoIvaVentasPersonaGrupoIvaArticulo(string Persona, string Articulo)
        {
            throw new NotImplementedException();
        }

        public Iva GetByIvaReIprf(decimal? iva, decimal? re)
        {
            throw new NotImplementedException();
        }
    }
}

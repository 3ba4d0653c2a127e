/*
 * Reads V_Personas rows either by a list of Codigo values or by a TipoPersona flag column.
 */
using System.Collections.Generic;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_PersonasRepository : Repositorio
    {
        public V_PersonasRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<V_Personas> V_Personas_GetByIds(List<string> codigosPersona)
        {
            return db.ListaEn<V_Personas>("Codigo", codigosPersona);
        }

        public List<V_Personas> V_Personas_GetByTipoPersona(TipoPersona tipoPersona)
        {
            // The enum name becomes a bare column condition, so a TipoPersona named like Cliente,
            // Proveedor, Socio or Representante keeps the rows where that column is true.
            return db.Lista<V_Personas>(string.Format("`{0}`", tipoPersona));
        }
    }
}

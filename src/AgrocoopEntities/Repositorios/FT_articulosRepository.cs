using System;
using System.Data;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class FT_articulosRepository : Repositorio<FT_articulos>
    {
        public FT_articulosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public FT_articulos FT_Articulos_GetByIdIncludesBasic(string codigo_FT)
        {
            throw new NotImplementedException();
        }

        public string FT_Articulos_GetNewId(string codigoArticulo)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetFichaTecnica(string ft)
        {
            throw new NotImplementedException();
        }
    }
}

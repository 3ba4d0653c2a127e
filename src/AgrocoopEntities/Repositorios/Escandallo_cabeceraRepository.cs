using System;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Escandallo_cabeceraRepository : Repositorio<Escandallo_cabecera>
    {
        public Escandallo_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool Escandallo_ExistsEscandalloArticulo(string codigoArticulo)
        {
            throw new NotImplementedException();
        }

        public Escandallo_cabecera Escandallo_cabecera_getByArticuloIncludes(string codigoArticulo, DateTime? fecha)
        {
            throw new NotImplementedException();
        }

        public Escandallo_cabecera Escandallo_cabecera_getByArticuloYFichaTecnicaIncludes(string codigoArticulo, string fichaTecnica)
        {
            throw new NotImplementedException();
        }

        public EscandalloLineaViewModel Escandallo_cabecera_getTreeView(string codigoArticulo)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal ValidaEscandalloLineaParaAñadir(byte tipoEscandallo, string articuloPrincipal, string articulo)
        {
            throw new NotImplementedException();
        }
    }
}

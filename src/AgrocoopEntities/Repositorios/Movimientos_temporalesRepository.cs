using System;
using System.Collections.Generic;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Movimientos_temporalesRepository : Repositorio<Movimientos_temporales>
    {
        public Movimientos_temporalesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool DeleteAllByTipus(string serieTipoDoc, string Id_usuario)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal RefrescaEstocTemporal(string serieTipoDoc, string Id_usuario, List<Movimientos_temporales> listMovimientos)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Update(ObjGlobal obj)
        {
            throw new NotImplementedException();
        }
    }
}

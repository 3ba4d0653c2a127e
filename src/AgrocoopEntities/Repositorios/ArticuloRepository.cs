using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ArticuloRepository : Repositorio<Articulo>
    {
        public ArticuloRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public decimal Articulo_GetPesoTeoricoById(string codigo)
        {
            throw new NotImplementedException();
        }

        public List<Articulo> Articulos_GetByIds(List<string> codigosArticulo)
        {
            throw new NotImplementedException();
        }

        public Articulo GetByIdIncludeDefault(string codigo)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetTarifas(ArticulosCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetV_ArticulosNombreByCondiciones(ArticulosCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public List<V_ArticulosNombre> V_ArticulosNombre_GetByIds(List<string> codigosArticulo)
        {
            throw new NotImplementedException();
        }
    }
}

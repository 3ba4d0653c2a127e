using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Fac_compraRepository : RepositorioDocumento<Fac_compra>
    {
        public Fac_compraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Fac_compra Fac_compra_GetByIdOnlyTablasFactura(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }

        public DataSet Fac_compra_GetDatasetFacturas(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Facturas_compra_GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Facturas_compra_GetDatasetDiarioAnalitico(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public Fac_compra GetByIdIncludeLineas(string Serie, long Numero)
        {
            return GetByIdIncludes(Serie, Numero);
        }

        public DataSet GetDataSetAbc(ObjGlobal obj)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            throw new NotImplementedException();
        }
    }
}

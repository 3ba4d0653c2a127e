using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Alb_compraRepository : RepositorioDocumento<Alb_compra>
    {
        public Alb_compraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Dictionary<string, List<Alb_compra>> Alb_compra_GetAllBySerieFechaClientes(List<string> series, DateTime desde, DateTime hasta, List<string> ListClientes)
        {
            throw new NotImplementedException();
        }

        public Alb_compra Alb_compra_GetByIdIncludeLineas(string Serie, long Numero)
        {
            throw new NotImplementedException();
        }

        public DataSet Alb_compra_GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public List<Alb_compra_lineas> Alb_compra_lineas_GetByIds(List<Guid> listIds)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetConsultaAlbCompra(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetActaMuestras(List<SerieNumero> seriesNumeros)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using Globales.ClasesGlobales.Documentos;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Facturas_ventaRepository : RepositorioDocumento<Facturas_venta>
    {
        public Facturas_ventaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDatasetByCondiciones(Condicion condicion)
        {
            throw new NotImplementedException();
        }

        public Facturas_venta Facturas_venta_GetByIdOnlyTablasFactura(string Serie, long Numero)
        {
            throw new NotImplementedException();
        }

        public DataSet Facturas_venta_GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Facturas_venta_GetDatasetDiarioAnalitico(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Facturas_venta_GetDatasetFacturas(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public List<DocumentosEstado> Facturas_venta_GetDocumentosEstados(string cliente, string serie, string articulo, int? centro, decimal numeroDesde, decimal numeroHasta, DateTime fechaDesde, DateTime fechaHasta, bool isVenta, bool presupuestos, bool pedidos, bool albaranes, bool abonos, bool contratos, bool hojasCarga)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<DocumentacionElectronicaInfo> Facturas_venta_GetFacturacionElectronicaInformacion(IEnumerable<FacturacionCondicion> ListCondiciones)
        {
            throw new NotImplementedException();
        }

        public List<VentasClienteArticulo> Facturas_venta_GetVentasClienteArticulo(FacturacionCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<List<long>> Facturas_venta_UpdateAll(List<Facturas_venta> listFacturas, List<long> Patrones)
        {
            throw new NotImplementedException();
        }

        public Facturas_venta GetByIdIncludeLineas(string Serie, long Numero)
        {
            throw new NotImplementedException();
        }

        public List<LineaDocumentoDTO> GetLineasFromFiltro(LineasPreciosConsultaDTO filter)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetAbcVentas(ObjGlobal obj)
        {
            throw new NotImplementedException();
        }
    }
}

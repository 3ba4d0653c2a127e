using System;
using System.Collections.Generic;
using System.Data;
using Globales.ClasesGlobales.Documentos;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Alb_ventaRepository : RepositorioDocumento<Alb_venta>
    {
        public Alb_ventaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Alb_venta Alb_venta_GetByIdIncludeLineas(string Serie, long Numero)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<List<SerieNumero>> Alb_venta_UpdateHojaCargaAlbaranes(Hoja_carga_cabecera hojaCarga, List<Alb_venta> listAlbaranes)
        {
            throw new NotImplementedException();
        }

        public List<Alb_venta_lineas> Alb_venta_lineas_GetByIds(List<Guid> listIds)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetConsultaAlbVenta(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetConsultaDiarioAlbVenta(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetConsultaDiarioAlbVentaPersonaDirEnvio(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetVentasEMCS_DO_COLOR(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public List<LineaDocumentoDTO> GetLineasFromFiltro(LineasPreciosConsultaDTO filter)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetActaMuestras(List<SerieNumero> seriesNumeros)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
            return GetByIdIncludes(Serie, Numero);
        }

        public ClsEstado<List<SerieNumero>> Alb_venta_UpdateHojaCargaAlbaranes(Hoja_carga_cabecera hojaCarga, List<Alb_venta> listAlbaranes)
        {
            foreach (var albaran in listAlbaranes)
            {
                albaran.Serie_hoja_carga = hojaCarga.Serie;
                albaran.Numero_hoja_carga = hojaCarga.Numero;
                if (albaran.ChangeTracker.State == ObjectState.Unchanged)
                {
                    albaran.ChangeTracker.State = ObjectState.Modified;
                }
            }
            return GuardaTodo(new Entidad[] { hojaCarga }.Concat(listAlbaranes), listAlbaranes.Select(a => new SerieNumero { Serie = a.Serie, Numero = a.Numero }).ToList());
        }

        public List<Alb_venta_lineas> Alb_venta_lineas_GetByIds(List<Guid> listIds)
        {
            return db.ListaEn<Alb_venta_lineas>("Id", listIds);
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

        public DataSet GetDatasetActaMuestras(List<SerieNumero> seriesNumeros)
        {
            throw new NotImplementedException();
        }
    }
}

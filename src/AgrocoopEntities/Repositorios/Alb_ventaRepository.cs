/*
 * Serves sales delivery notes (Alb_venta): lookups, assignment to a loading sheet, and line
 * reports. Every report passes "Alb_venta" as the document value @p0. LineasCon wraps the
 * named-line query as the subquery l, so callers can add joined columns.
 */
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
            // Each albarán is pointed at the loading sheet through its series and number.
            foreach (var albaran in listAlbaranes)
            {
                albaran.Serie_hoja_carga = hojaCarga.Serie;
                albaran.Numero_hoja_carga = hojaCarga.Numero;
                // Only unchanged albaranes are marked Modified. Added or Deleted states stay as
                // they were, so a new albarán is still inserted.
                if (albaran.ChangeTracker.State == ObjectState.Unchanged)
                {
                    albaran.ChangeTracker.State = ObjectState.Modified;
                }
            }
            // The sheet comes first in the sequence, followed by the albaranes, and all are saved
            // in one transaction. The result tag lists the series and number of each albarán.
            return GuardaTodo(new Entidad[] { hojaCarga }.Concat(listAlbaranes), listAlbaranes.Select(a => new SerieNumero { Serie = a.Serie, Numero = a.Numero }).ToList());
        }

        public List<Alb_venta_lineas> Alb_venta_lineas_GetByIds(List<Guid> listIds)
        {
            return db.ListaEn<Alb_venta_lineas>("Id", listIds);
        }

        public DataSet GetDataSetConsultaAlbVenta(List<FacturacionCondicion> condiciones)
        {
            // Summed per document; the daily version below lists the lines one by one.
            return ListadoLineas("AlbVentaConsulta", "Alb_venta", condiciones, PorDocumento);
        }

        public DataSet GetDataSetConsultaDiarioAlbVenta(List<FacturacionCondicion> condiciones)
        {
            return ListadoLineas("AlbVentaDiarioConsulta", "Alb_venta", condiciones);
        }

        public DataSet GetDataSetConsultaDiarioAlbVentaPersonaDirEnvio(List<FacturacionCondicion> condiciones)
        {
            // The shipping address comes from the header's Fk_personas_direccion. USING joins the
            // header on Serie and Numero.
            return LineasCon("AlbVentaDiarioPersonaDirEnvioConsulta", condiciones, "d.`Descripcion` AS `Direccion_envio`",
                "JOIN `Alb_venta` c USING (`Serie`, `Numero`) LEFT JOIN `Personas_direcciones` d ON d.`Id` = c.`Fk_personas_direccion`");
        }

        public DataSet GetDataSetVentasEMCS_DO_COLOR(List<FacturacionCondicion> condiciones)
        {
            // Adds each article's Color and the name of its denomination of origin.
            return LineasCon("Alb_ventaImprimirEmcs_Do_Color", condiciones, "a.`Color`, d.`Descripcion` AS `Denom_origen`",
                "LEFT JOIN `Articulo` a ON a.`Codigo` = l.`Fk_articulo` LEFT JOIN `Denom_origen` d ON d.`Codigo` = a.`Fk_denom_origen`");
        }

        public DataSet GetDatasetActaMuestras(List<SerieNumero> seriesNumeros)
        {
            return ActaMuestras("ActaMuestrasVentasAlbaranes", seriesNumeros, "Alb_venta");
        }

        /// <summary>
        /// Las líneas de los albaranes, con nombres y con las columnas de las tablas unidas, que cumplen las condiciones.
        /// </summary>
        private DataSet LineasCon(string nombre, List<FacturacionCondicion> condiciones, string columnas, string uniones)
        {
            // The subquery alias l is what lets uniones refer to line columns such as
            // l.`Fk_articulo`.
            return Listado(nombre, "SELECT l.*, " + columnas + " FROM (" + ConNombres(V_LineasDocumento.DeTabla) + ") l " + uniones, condiciones, "Alb_venta");
        }
    }
}

/*
 * Simplified invoices: creates a sales delivery note from one, saves one stamped with its user,
 * and builds its daily and query listings from invoice lines.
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
    public class Facturas_simpl_cabeceraRepository : Repositorio<Facturas_simpl_cabecera>
    {
        public Facturas_simpl_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public ObjGlobal Facturas_simpl_cabecera_GenerateAlbaranFromFacturaSimpl(Facturas_simpl_cabecera obj, string usuario, int fk_forma_pago, string SeriePorPc, bool simulacion, bool guardar)
        {
            var resultado = ClsEstado<Alb_venta>.Intenta(() =>
            {
                // Only guardar true with simulacion false takes a free series number and saves the
                // note. Every other combination previews it with the last counter plus one and
                // stores nothing.
                var toma = guardar && !simulacion;
                // DataManager is built from this repository's Variables.
                var dataManager = new DataManager(Variables);
                // Each note line copies the article, quantity and amount, gets a new Guid, and
                // keeps the source line's Id in Id_linea_origen.
                var albaran = new Alb_venta
                {
                    Serie = SeriePorPc,
                    Numero = toma ? dataManager.GetNumeroLibreSeries(SeriePorPc, TipoSerie.AV) : dataManager.GetUltimoContadorMasUnoSeries(SeriePorPc, TipoSerie.AV),
                    Fecha = obj.Fecha,
                    Fk_persona = obj.Fk_persona,
                    Fk_forma_pago = fk_forma_pago,
                    Alb_venta_lineas = obj.Facturas_simpl_lineas.Select(l => new Alb_venta_lineas { Id = Guid.NewGuid(), Linea = l.Linea, Fk_articulo = l.Fk_articulo, Cantidad = l.Cantidad, Importe = l.Importe, Id_linea_origen = l.Id }).ToList()
                };
                if (toma)
                {
                    db.Guarda(albaran);
                }
                return albaran;
            });
            // The ClsEstado result is copied into an ObjGlobal: the note as Tag, plus the state
            // and the message.
            return new ObjGlobal(resultado.Tag) { Estado = resultado.Estado, Mensaje = resultado.Mensaje };
        }

        public ClsEstado<Facturas_simpl_cabecera> Facturas_simpl_cabecera_UpdateAll(Facturas_simpl_cabecera obj, string usuario)
        {
            // The user is set before saving so it is stored with the invoice.
            obj.Usuario = usuario;
            return GuardaTodo(new[] { obj }, obj);
        }

        public DataSet Facturas_simplificadas_GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            return ListadoLineas("FacturasSimplificadasListadoDiario", "Facturas_simpl_cabecera", condiciones);
        }

        public DataSet GetDataSetConsulta(List<FacturacionCondicion> condiciones)
        {
            // Only the query listing passes PorDocumento; the daily listing passes no fourth
            // argument.
            return ListadoLineas("FacturasSimplificadasListado", "Facturas_simpl_cabecera", condiciones, PorDocumento);
        }
    }
}

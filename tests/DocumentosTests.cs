/*
 * Tests sales and purchase documents built generically by reflection. Doc<T> fills the common
 * header properties. For every IList property it also creates a list of lines, each with quantity
 * 2 and amount 10. Pon sets properties by name, and Guarda saves each entity through
 * UpdateObjetoGlobal, asserting success. The tests then check counts, totals, billing patterns,
 * cash closings and line traceability, most of them traced from those fixed line values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using Globales.ClasesGlobales.Documentos;
using Xunit;
using static AgrocoopDataDTOs.OperacionEspecial;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Documentos de venta y compra.
    /// </summary>
    [Collection("Servicio")]
    public class DocumentosTests
    {
        private static readonly DateTime Hoy = DateTime.Today;

        private readonly Servicio servicio;

        public DocumentosTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        private static void Guarda(IAgrocoopService c, params Entidad[] entidades)
        {
            // Every entity goes through with default(TipoObjeto), and each save must report Estado
            // true.
            Assert.All(entidades, e => Assert.True(c.UpdateObjetoGlobal(default(TipoObjeto), new ObjGlobal(e)).Estado));
        }

        /// <summary>
        /// Header values that T lacks are skipped by Pon. Every IList property receives `lineas`
        /// children numbered from 1, so two lines of 10 make a document worth 20.
        /// </summary>
        private static T Doc<T>(string serie, long numero, int lineas = 2) where T : new()
        {
            var doc = Pon(new T(), "Id", Guid.NewGuid(), "Serie", serie, "Numero", numero, "Fecha", Hoy, "Fk_persona", "C1");
            // Any list property is filled, not only line collections. For example, a Cierres_caja
            // gets generated Movimientos_caja that TicketsYCaja later replaces.
            foreach (var hijos in typeof(T).GetProperties().Where(p => typeof(IList).IsAssignableFrom(p.PropertyType)))
            {
                // The property type must be a concrete list with a parameterless constructor, or
                // CreateInstance throws.
                var lista = (IList)Activator.CreateInstance(hijos.PropertyType);
                for (var i = 1; i <= lineas; i++)
                {
                    lista.Add(Pon(Activator.CreateInstance(hijos.PropertyType.GetGenericArguments()[0]), "Id", Guid.NewGuid(), "Linea", (short)i, "Fk_articulo", "ACE", "Articulo", "ACE", "Cantidad", 2m, "Importe", 10m));
                }
                hijos.SetValue(doc, lista);
            }
            return doc;
        }

        /// <summary>
        /// Takes name/value pairs. A value is set only when the property exists and the value is an
        /// instance of its type, so callers pass 1L or (short)3; an int for a long property, or a
        /// null, is skipped. An odd number of values throws on valores[i + 1].
        /// </summary>
        private static T Pon<T>(T objeto, params object[] valores)
        {
            for (var i = 0; i < valores.Length; i += 2)
            {
                var propiedad = objeto.GetType().GetProperty((string)valores[i]);
                if (propiedad != null && propiedad.PropertyType.IsInstanceOfType(valores[i + 1]))
                {
                    propiedad.SetValue(objeto, valores[i + 1]);
                }
            }
            return objeto;
        }

        [Fact]
        public void FacturasDeVenta()
        {
            var c = servicio.Empresa();
            Guarda(c, Pon(Doc<Patron>("F", 0), "Codigo", 1L, "Periodicidad", (short)3), Doc<Ped_venta>("P", 1));
            // La que falla a medias no deja nada: la F 1 se guarda luego.
            Assert.False(c.Facturas_venta_UpdateAll(new List<Facturas_venta> { Doc<Facturas_venta>("F", 1), Doc<Facturas_venta>("F", 1) }, null).Estado);
            // Tag returns the numbers saved. Passing pattern code 1 advances that pattern's date
            // by its Periodicidad of 3, which gives the Hoy.AddMonths(3) checked next.
            Assert.Equal(new[] { 1L, 2L }, c.Facturas_venta_UpdateAll(new List<Facturas_venta> { Doc<Facturas_venta>("F", 1), Doc<Facturas_venta>("F", 2, 1) }, new List<long> { 1 }).Tag);
            Assert.Equal(Hoy.AddMonths(3), c.Patron_GetWPagIncludeLineas(0, "", "")[0].Fecha);
            // 30 is three lines of 10: two from F 1 and one from F 2.
            Assert.Equal(30, c.Facturas_venta_GetVentasClienteArticulo(null).Single().Importe);
            // Invoice 2 has a single line, hence 10.
            Assert.Equal(10, c.Facturas_venta_GetFacturacionElectronicaInformacion(new[] { new FacturacionCondicion { Campo = "Numero", Valor = 2 } }).Single().Importe);
            // Order P 1 is the only document in C1's states.
            Assert.Equal("Ped_venta", c.Facturas_venta_GetDocumentosEstados("C1", "", "ACE", null, 0, 9, Hoy, Hoy, true, true, true, true).Single().Documento);
        }

        [Fact]
        public void FacturasDeCompra()
        {
            var c = servicio.Empresa();
            Guarda(c, Doc<Fac_compra>("C", 4));
            Assert.All(new[] { c.Fac_compra_GetByIdIncludeLineas("C", 4).Fac_compra_lineas.Count, c.Fac_compra_linea_GetBySerieNumeroLinea("C", 4, 2).Linea }, n => Assert.Equal(2, n));
        }

        [Fact]
        public void TicketsYCaja()
        {
            var c = servicio.Empresa();
            var ticket = c.Facturas_simpl_cabecera_UpdateAll(Doc<Facturas_simpl_cabecera>("T", 1), "ana").Tag;
            // With the last AT number set to 6, the note generated from the ticket is AT 7.
            c.Series_ActualizaUltimoNumero(TipoSerie.AV, "AT", 6);
            c.Facturas_simpl_cabecera_GenerateAlbaranFromFacturaSimpl(ticket, "ana", 2, "AT");
            Assert.Equal(2, c.Alb_venta_lineas_GetBySerieNumero("AT", 7).Count);
            // Only the first movement is on terminal 1, so only it should end up in the closing.
            Guarda(c, Pon(Doc<Movimientos_caja>("", 0), "Terminal", (short)1), Doc<Movimientos_caja>("", 0));
            // Replaces the generated movements with terminal 1's movements for today.
            var cierre = Pon(Doc<Cierres_caja>("", 0), "Movimientos_caja", c.Movimientos_caja_GetByTerminalFecha(1, Hoy, null));
            c.Cierres_caja_UpdateAll(cierre);
            Assert.Equal(cierre.Id, c.Movimientos_caja_GetByTerminalFecha(1, null, null).Single().Fk_cierre);
        }

        [Fact]
        public void DocumentosDeVenta()
        {
            var c = servicio.Empresa();
            Guarda(c, Doc<Alb_venta>("A", 1), Doc<Ped_venta>("A", 1), Doc<Contratos_venta>("A", 1), Doc<Ped_venta_previo>("A", 1));
            var albaran = c.Alb_venta_GetByIdIncludeLineas("A", 1);
            Assert.All(new[] { c.Alb_venta_lineas_GetByIds(albaran.Alb_venta_lineas.Select(l => l.Id).ToList()).Count, c.Ped_venta_linea_GetBySerieNumeroLinea("A", 1, 2).Linea,
                c.Contratos_venta_GetByIdIncludeLineas("A", 1).Contratos_venta_lineas.Count,
                c.Ped_venta_previo_GetWPagIncludes(0, "`Serie` = 'A'", "")[0].Ped_venta_previo_lineas.Count }, n => Assert.Equal(2, n));
            // Assigns load sheet H 3, so the note's Numero_hoja_carga becomes 3.
            c.Alb_venta_UpdateHojaCargaAlbaranes(Doc<Hoja_carga_cabecera>("H", 3), new List<Alb_venta> { albaran });
            Assert.Equal(3L, c.Alb_venta_GetByIdIncludeLineas("A", 1).Numero_hoja_carga);
        }

        [Fact]
        public void DocumentosDeCompra()
        {
            var c = servicio.Empresa();
            Guarda(c, Doc<Alb_compra>("A", 1), Pon(Doc<Alb_compra>("A", 2), "Fk_persona", "P2"), Doc<Ped_compra>("A", 1), Doc<Contratos_compra>("A", 1), Doc<Alb_compra_previo>("A", 1));
            // The result is grouped by person, with keys C1 and P2, which gives the count of 2.
            var porProveedor = c.Alb_compra_GetAllBySerieFechaClientes(new List<string> { "A" }, Hoy, Hoy, new List<string> { "C1", "P2" });
            Assert.All(new[] { porProveedor.Count, porProveedor["P2"][0].Alb_compra_lineas.Count, c.Ped_compra_GetByIdIncludeLineas("A", 1).Ped_compra_lineas.Count,
                c.Contratos_compra_GetByIdIncludeLineas("A", 1).Contratos_compra_lineas.Count, c.Alb_compra_previo_GetWPagIncludes(0, "", "")[0].Alb_compra_previo_lineas.Count }, n => Assert.Equal(2, n));
        }

        [Fact]
        public void TrazabilidadDeLineas()
        {
            var c = servicio.Empresa();
            var pedido = Doc<Ped_venta>("P", 1);
            var albaran = Doc<Alb_venta>("A", 1);
            var factura = Doc<Facturas_venta>("F", 1, 1);
            // Id_linea_origen chains order line to delivery line to invoice line. Only the first
            // delivery line is invoiced.
            albaran.Alb_venta_lineas[0].Id_linea_origen = pedido.Ped_venta_lineas[0].Id;
            factura.Facturas_venta_lineas[0].Id_linea_origen = albaran.Alb_venta_lineas[0].Id;
            var liquidacion = Doc<Liquidacione>("L", 1, 1);
            var cosecha = Doc<Alb_liq>("Q", 1, 1);
            // Only Q 1 is settled, and Q 2 stays open.
            liquidacion.Liquidaciones_lineas[0].Fk_alb_liq_lin = cosecha.Alb_liq_lin[0].Id;
            Guarda(c, pedido, albaran, factura, Doc<Op>("O", 1, 1), Doc<Incidencia>("", 0), liquidacion, cosecha, Doc<Alb_liq>("Q", 2, 1));
            Func<OperacionEspecial, object, List<LineaDocumentoDTO>> lineas = (o, f) => c.OperacionesEspeciales(o, new ObjGlobal(f)).DeSerializa<List<LineaDocumentoDTO>>();
            var filtro = new TrazabilidadConsultaDTO { SerieTipoDoc = "AV", Serie = "A", Numero = 1, Persona = "C1" };
            Assert.Equal(new byte[] { 1, 0 }, lineas(LineasDocumento, filtro).Select(l => l.Estado));
            // The first delivery line is linked to two lines: the order line it comes from and the
            // invoice line made from it.
            Assert.Equal(2, lineas(LineasDocumentosAsociados, filtro).Count);
            filtro.Estado = 0;
            // Pon mutates filtro itself, so each type is queried in turn, and after the loop
            // SerieTipoDoc stays "AL".
            Assert.All(new[] { "AV", "OP", "CRM", "LIQ", "AL" }, t => Assert.Single(lineas(LineasDocumentoPersonaByFiltro, Pon(filtro, "SerieTipoDoc", t))));
            // La línea de albarán de cosecha liquidada tiene Estado 1 y su línea de liquidación asociada.
            Pon(filtro, "Serie", "Q");
            // With state 0 and series Q, only the unsettled note 2 remains.
            Assert.Equal(2, lineas(LineasDocumentoPersonaByFiltro, filtro).Single().Numero);
            // Numero is still 1 here, so this reads Q 1, whose single line is settled.
            Assert.Equal(1, lineas(LineasDocumento, filtro).Single().Estado);
            Assert.Equal("L", lineas(LineasDocumentosAsociados, filtro).Single().Serie);
            Assert.Single(lineas(LineasDocumentosByFiltro, new LineasPreciosConsultaDTO { SerieTipoDoc = "FV", Persona = "C1", FechaDesde = Hoy }));
            // This special operation with a null argument is expected to surface as a
            // FaultException.
            Assert.Throws<FaultException>(() => c.OperacionesEspeciales(ListadoDiarioInventario, null));
        }

        [Fact]
        public void PatronesDeFacturacion()
        {
            var c = servicio.Empresa();
            Guarda(c, Pon(Doc<Patron>("F", 0), "Codigo", 1L), Pon(Doc<Patron>("F", 0), "Codigo", 2L, "Fecha", Hoy.AddDays(1)));
            // Pattern 2 is dated tomorrow, so only pattern 1 is due today.
            Assert.Equal(1L, c.Patron_GetPatronesAFacturar(new List<string> { "F" }, new List<string> { "C1" }, Hoy).Single().Codigo);
            Assert.Equal(2, c.Patron_GetWPagIncludeLineas(0, "`Serie` = 'F'", "`Codigo` = 2")[0].Patron_lineas.Count);
            Assert.Equal(1, c.Patron_GetWNumPagesIncludeLineas("", ""));
        }

        [Fact]
        public void EstadisticasDeVentas()
        {
            var c = servicio.Empresa();
            var antigua = Pon(Doc<Facturas_venta>("F", 3, 1), "Fecha", Hoy.AddDays(-10));
            c.Facturas_venta_UpdateAll(new List<Facturas_venta> { Doc<Facturas_venta>("F", 1), antigua }, null);
            // Three lines of quantity 2 for C1 give 6 units of ACE.
            Assert.Equal(6, c.Facturas_venta_GetArticulosEstadisticaByCliente("C1")["ACE"]);
            // F 3 is ten days old. It adds its 10 to the month only when it falls in the same
            // month as today: 30 in that case, otherwise 20.
            Assert.Equal(antigua.Fecha.Month == Hoy.Month ? 30 : 20, c.VentasInforme_GetByMes(Hoy.Month).Last().Importe);
            // 10 is the gap in days between the two invoices.
            Assert.Equal(10, c.Estadisticas_GetPeriodicidadClientes(1).Single().Dias);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using Globales.ClasesGlobales.Documentos;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Jobs 17-24: documentos de venta y compra, sus líneas, trazabilidad, patrones y estadísticas.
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

        private static void Guarda(IAgrocoopService cliente, params Entidad[] entidades)
        {
            foreach (var entidad in entidades)
            {
                var guardado = cliente.UpdateObjetoGlobal((TipoObjeto)Enum.Parse(typeof(TipoObjeto), entidad.GetType().Name), new ObjGlobal(entidad));
                Assert.True(guardado.Estado, guardado.Mensaje);
            }
        }

        private static Facturas_venta Factura(long numero, string persona, int lineas)
        {
            return new Facturas_venta
            {
                Serie = "F", Numero = numero, Fecha = Hoy, Fk_persona = persona,
                Facturas_venta_lineas = Enumerable.Range(0, lineas).Select(i => new Facturas_venta_lineas
                {
                    Id = Guid.NewGuid(), Linea = (short)(i + 1), Articulo = "ACE", Cantidad = 2, Precio = 5, Importe = 10,
                    Facturas_venta_lineas_lotes = new List<Facturas_venta_lineas_lotes> { new Facturas_venta_lineas_lotes { Id = Guid.NewGuid(), Lote = "L" + i, Cantidad = 2 } }
                }).ToList()
            };
        }

        private static List<LineaDocumentoDTO> Lineas(IAgrocoopService cliente, OperacionEspecial operacion, object filtro)
        {
            return cliente.OperacionesEspeciales(operacion, new ObjGlobal(filtro)).DeSerializa<List<LineaDocumentoDTO>>();
        }

        [Fact]
        public void FacturasDeVentaSeGuardanConLineasYLotesYSeConsultan()
        {
            var cliente = servicio.Empresa();
            Guarda(cliente, new Patron { Codigo = 1, Fecha = Hoy, Periodicidad = 3 });
            var guardado = cliente.Facturas_venta_UpdateAll(new List<Facturas_venta> { Factura(1, "C1", 2), Factura(2, "C2", 1) }, new List<long> { 1 });
            Assert.True(guardado.Estado, guardado.Mensaje);
            Assert.Equal(new[] { 1L, 2L }, guardado.Tag);
            Assert.Equal(Hoy.AddMonths(3), cliente.GetByIdGlobal(TipoObjeto.Patron, new ObjGlobal(1L)).DeSerializa<Patron>().Fecha);

            var factura = cliente.Facturas_venta_GetByIdIncludeLineas("F", 1);
            Assert.Equal(2, factura.Facturas_venta_lineas.Count);
            Assert.Single(factura.Facturas_venta_lineas[0].Facturas_venta_lineas_lotes);
            Assert.Equal(2, cliente.Facturas_venta_GetByIdOnlyTablasFactura("F", 1).Facturas_venta_lineas.Count);
            Assert.Equal(new short[] { 1, 2 }, cliente.Facturas_venta_lineas_GetByFactura("F", 1).Select(l => l.Linea));

            var ventas = cliente.Facturas_venta_GetVentasClienteArticulo(new FacturacionCondicion { Campo = "Persona", Valor = "C1" }).Single();
            Assert.Equal(4, ventas.Cantidad);
            var info = cliente.Facturas_venta_GetFacturacionElectronicaInformacion(new[] { new FacturacionCondicion { Campo = "Numero", Operador = OperadorCondicion.MayorIgual, Valor = 2 } }).Single();
            Assert.Equal("C2", info.Persona);
            Assert.Equal(10, info.Importe);

            Guarda(cliente, new Ped_venta { Serie = "P", Numero = 1, Fecha = Hoy, Fk_persona = "C1", Ped_venta_lineas = new List<Ped_venta_lineas> { new Ped_venta_lineas { Id = Guid.NewGuid(), Linea = 1, Fk_articulo = "VIN" } } });
            var estados = cliente.Facturas_venta_GetDocumentosEstados("C1", "", "VIN", null, 0, 100, Hoy, Hoy, true, true, true, true);
            Assert.Equal("Ped_venta", estados.Single().Documento);
            Assert.Equal(0, estados[0].Estado);
        }

        [Fact]
        public void UnUpdateAllQueFallaNoGuardaNada()
        {
            var cliente = servicio.Empresa();
            var primera = Factura(1, "C1", 1);
            var segunda = Factura(2, "C1", 1);
            segunda.Facturas_venta_lineas[0].Id = primera.Facturas_venta_lineas[0].Id;

            Assert.False(cliente.Facturas_venta_UpdateAll(new List<Facturas_venta> { primera, segunda }, null).Estado);
            Assert.Equal(0L, cliente.TornaDataTableConsulta("SELECT COUNT(*) FROM `Facturas_venta`").Rows[0][0]);
        }
    }
}

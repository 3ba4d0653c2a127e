/*
 * Checks two purchase-side listings against a fresh company database. The test inserts people, a
 * retention and two purchase invoices with raw SQL. It then asks GetDatasetByCondiciones for each
 * listing filtered on person A and compares the Importe of the only row returned.
 */
using System.Collections.Generic;
using System.Linq;
using AgrocoopDataDTOs;
using Globales;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Listados de documentos de venta y compra.
    /// </summary>
    [Collection("Servicio")]
    public class ListadosDocumentosTests
    {
        /// <summary>
        /// Each test instance gets its own client from servicio.Empresa(), which creates a new
        /// company database, so rows inserted here never meet those of other tests.
        /// </summary>
        private readonly IAgrocoopService c;

        public ListadosDocumentosTests(Servicio servicio)
        {
            c = servicio.Empresa();
        }

        [Fact]
        public void Documentos()
        {
            // Both people share retention 1 at 15 percent; invoice C-1 belongs to A with one line
            // of 100, and C-2 belongs to B with one line of 10, so a filter on A must keep only
            // the 100 line.
            c.EjecutarSql("INSERT INTO Persona (Codigo, Fk_retencion) VALUES ('A', 1), ('B', 1); INSERT INTO Retencione (Codigo, Porcentaje) VALUES (1, 15); INSERT INTO Fac_compra (Serie, Numero, Fecha, "
                + "Fk_persona) VALUES ('C', 1, NOW(), 'A'), ('C', 2, NOW(), 'B'); INSERT INTO Fac_compra_lineas (Id, Serie, Numero, Linea, Cantidad, Importe) VALUES (UUID(), 'C', 1, 1, 1, 100), (UUID(), 'C', 2, 1, 1, 10)");
            var a = new FacturacionCondicion { Campo = "Fk_persona", Valor = "A" };
            // The condition list is the main payload of ObjGlobal, and SerializaAux adds the
            // parameters that select the purchase side.
            var abc = new ObjGlobal(new List<FacturacionCondicion> { a });
            abc.SerializaAux(new AbcVentasParametros { CompraVenta = VentaCompraEnum.Compra });

            Assert.Equal(100m, c.GetDatasetByCondiciones(ListadosEnum.ListadoCastellon, abc).Tables[0].Select().Single()["Importe"]);
            // The retention diary takes the bare condition rather than a list, and Single() means
            // B's invoice must also be left out.
            Assert.Equal(15m, c.GetDatasetByCondiciones(ListadosEnum.DiarioRetenciones, new ObjGlobal(a)).Tables[0].Select().Single()["Importe"]);
        }
    }
}

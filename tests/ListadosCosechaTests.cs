/*
 * Checks harvest listings on a client from the fixture. The test seeds notes A 1 for S1 in
 * campaign 1 and A 2 for S2 in campaign 2, each with one line of quantity 30 * Numero; only the
 * line of note 1 has a settlement line. It then checks the settled state, the quantities filtered
 * by person and by campaign, and the fault raised for a null key.
 */
using System.Linq;
using System.ServiceModel;
using AgrocoopDataDTOs;
using Globales;
using Xunit;
using static AgrocoopDataDTOs.ListadosEnum;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Listados de cosecha.
    /// </summary>
    [Collection("Servicio")]
    public class ListadosCosechaTests
    {
        private readonly IAgrocoopService c;

        public ListadosCosechaTests(Servicio servicio)
        {
            c = servicio.Empresa();
        }

        [Fact]
        public void Cosecha()
        {
            // The empty sql_mode lets rows omit required columns. The lines get quantity 30 for
            // note 1 and 60 for note 2.
            c.EjecutarSql("SET sql_mode = ''; INSERT INTO Alb_liq (Serie, Numero, Fecha, Fk_persona, Fk_campaña) VALUES ('A', 1, NOW(), 'S1', 1), ('A', 2, NOW(), 'S2', 2);"
                + "INSERT INTO Alb_liq_lin (Id, Serie, Numero, Cantidad) SELECT UUID(), Serie, Numero, 30 * Numero FROM Alb_liq; INSERT INTO Liquidaciones_lineas (Id, Fk_alb_liq_lin) SELECT UUID(), Id FROM Alb_liq_lin WHERE Numero = 1");
            var s1 = new CosechasCondicion { Campo = "Fk_persona", Valor = "S1" };

            // S1's only note has a settlement line, so Liquidado is expected to be 1.
            Assert.Equal(1, c.GetDatasetByCondiciones(ListadoAlbaranesCosechaEstados, new ObjGlobal(new[] { s1 })).Tables[0].Select().Single()["Liquidado"]);
            Assert.Equal(30m, c.GetDatasetByListaClaves(ListadoAlbaranesCosecha, new ObjGlobal(s1)).Tables[0].Select().Single()["Cantidad"]);
            // Los listados agrupados filtran las líneas antes de sumar, también por columnas que no agrupan.
            Assert.Equal(60m, c.GetDatasetByCondiciones(ListadoDiarioAlbaranesCosecha, new ObjGlobal(new[] { new CosechasCondicion { Campo = "Fk_campaña", Valor = 2 } })).Tables[0].Select().Single()["Cantidad"]);
            // This listing with null keys is expected to surface as a FaultException.
            Assert.Throws<FaultException>(() => c.GetDatasetByListaClaves(ListadoLiquidacion, null));
        }
    }
}

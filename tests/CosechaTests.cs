using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using AgrocoopEntities;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Jobs 30 a 33: albaranes de cosecha, secciones y campañas, liquidaciones, fincas y productores.
    /// </summary>
    [Collection("Servicio")]
    public class CosechaTests
    {
        private readonly Servicio servicio;

        public CosechaTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        private IAgrocoopService Empresa(out AgrocoopService local)
        {
            string nombre;
            var cliente = servicio.Empresa(out nombre);
            local = new AgrocoopService();
            local.SetServer(Servicio.Servidor);
            local.SetDatabase(nombre);
            cliente.EjecutarSql("INSERT INTO `Persona` VALUES ('P1', 'Ana'), ('P2', 'Berta'), ('T', 'Transportes')");
            return cliente;
        }

        private static Alb_liq Albaran(long numero, string persona, int campaña, params string[] articulos)
        {
            return new Alb_liq
            {
                Serie = "A", Numero = numero, Fecha = new DateTime(campaña, 10, 1), Fk_persona = persona, Fk_transportista = "T", Fk_seccion = 1, Fk_campaña = campaña, Aux_codigo = "X" + numero,
                Alb_liq_lin = articulos.Select((a, i) => new Alb_liq_lin
                {
                    Id = Guid.NewGuid(), Linea = (short)(i + 1), Fk_articulo = a, Cantidad = 100,
                    Alb_liq_lin_parametros = new List<Alb_liq_lin_parametros> { new Alb_liq_lin_parametros { Id = Guid.NewGuid(), Fk_parametros_analisis = 1, Valor = 18 } },
                    Alb_liq_lin_safata = new List<Alb_liq_lin_safata> { new Alb_liq_lin_safata { Id = Guid.NewGuid(), Cantidad = 5 } }
                }).ToList()
            };
        }

        private static Liquidacione Liquidacion(long numero, short clase, Guid? lineaAlbaran = null)
        {
            return new Liquidacione
            {
                Serie = "L", Numero = numero, Id = numero, Fecha = new DateTime(2024, 12, (int)numero), Fk_persona = "P1", Fk_seccion = 1, Fk_campaña = 2024, Clase = clase, Definitiva = clase == 1,
                Tipo_regimen_ss = 2, Num_liq_importacio = 70 + numero,
                Liquidaciones_lineas = new List<Liquidaciones_lineas> { new Liquidaciones_lineas { Id = Guid.NewGuid(), Linea = 1, Cantidad = 100, Importe = 500, Fk_alb_liq_lin = lineaAlbaran } }
            };
        }

        [Fact]
        public void LosAlbaranesSeNumeranGuardanBuscanYBorran()
        {
            AgrocoopService local;
            var cliente = Empresa(out local);
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                Assert.Equal(1, local.GetAlbLiqNumeroLibre("A"));
                Assert.Equal(2, local.GetAlbLiqNumeroLibre("A"));
                Assert.True(local.UpdateAlbLiq(Albaran(1, "P1", 2023, "OLI")).Estado);
                Assert.True(local.UpdateAlbLiq(Albaran(2, "P2", 2024, "OLI", "UVA")).Estado);

                Assert.Equal(2, local.GetListAlbLiq().Count);
                Assert.Equal(2, local.GetAlbLiq("A", 2).Alb_liq_lin.Count);
                Assert.Equal(2L, cliente.Alb_liq_GetByAuxCodigo("X2").Numero);
                Assert.Equal(1, cliente.Alb_liq_GetWNumPagesFiltro(null, "UVA", 1, null, null, null, null, null, null));
                Assert.Equal(2L, cliente.Alb_liq_GetWPagFiltro(0, null, null, null, 2024, null, null, null, null, null).Single().Numero);
                Assert.Single(cliente.Alb_liq_GetWPagFiltro(0, null, null, null, null, null, null, null, null, 1));
                var safata = cliente.Alb_liq_GetByIdIncludesSafata("A", 2).Alb_liq_lin[0];
                Assert.Equal(5, safata.Alb_liq_lin_safata.Single().Cantidad);
                Assert.Null(safata.Alb_liq_lin_parametros);
                Assert.Equal(18, cliente.Alb_liq_GetByIdIncludesTotal("A", 2).Alb_liq_lin[1].Alb_liq_lin_parametros.Single().Valor);

                var desde = new DateTime(2024, 1, 1);
                Assert.Equal("Berta", cliente.Alb_liq_GetV_PersonasByCampanaSeccion(1, 2024, null, null, null, desde, desde.AddYears(1), null, false, 1).Single().Descripcion);
                Assert.Equal("T", cliente.Alb_liq_GetTransportistasByCampanaSeccion(1, 2024, null, null, null, desde, desde.AddYears(1), new List<string> { "A" }, false, 1).Single().Codigo);
                var albaranes = cliente.Alb_liq_GetAlbaranesByCampanaSeccion(null, new List<string> { "P2" }, 1, 2024, null, null, null, null, null, null, 1, "f", null, null);
                Assert.Equal(2, albaranes.DeSerializa<List<Alb_liq>>().Single().Alb_liq_lin.Count);
                Assert.Empty(cliente.Alb_liq_GetAlbaranesByCampanaSeccion(null, new List<string> { "P1" }, 1, 2024, null, null, null, null, null, null, 1, "f", null, null).DeSerializa<List<Alb_liq>>());

                Assert.True(local.DelAlbLiq(local.GetAlbLiq("A", 2)).Estado);
                Assert.False(cliente.Alb_liq_ExistsSerieNumero("A", 2));
                Assert.True(cliente.Alb_liq_ExistsSerieNumero("A", 1));
                Assert.Equal(1L, cliente.TornaDataTableConsulta("SELECT COUNT(*) FROM `Alb_liq_lin_safata`").Rows[0][0]);
            }
        }
    }
}

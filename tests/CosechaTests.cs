/*
 * Tests harvest delivery notes, sections, campaigns, settlements, farms and producers. Every test
 * starts from the private Empresa(), which takes a client and its database name from the fixture.
 * Empresa() then seeds person P2, section 1 (ACE) with campaigns 2023 and 2024, and section 2
 * (VIN) with campaign 2025, and saves delivery note A 2 of campaign 2024 with one UVA line.
 * Albaran and Liquidacion only build entities in memory, with new Guids on each call. Two tests
 * also open a local AgrocoopService on the same server and database to call it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgrocoopEntities;
using Globales;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Albaranes de cosecha, secciones y campañas, liquidaciones, fincas y productores.
    /// </summary>
    [Collection("Servicio")]
    public class CosechaTests
    {
        private readonly Servicio servicio;

        /// <summary>
        /// Filled by Empresa(), so it is only meaningful after that call. It lets a local
        /// AgrocoopService select the same database.
        /// </summary>
        private string nombre;

        public CosechaTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        private IAgrocoopService Empresa()
        {
            var c = servicio.Empresa(out nombre);
            c.EjecutarSql("INSERT INTO `Persona` (`Codigo`, `Descripcion`) VALUES ('P2', 'Berta');"
                + "INSERT INTO `Seccione` (`Codigo`, `Tipo_seccion`) VALUES (1, 'ACE'), (2, 'VIN'); INSERT INTO `Campañas` (`Codigo`, `Fk_seccion`) VALUES (2023, 1), (2024, 1), (2025, 2)");
            c.UpdateObjetoGlobal(TipoObjeto.Alb_liq, new ObjGlobal(Albaran(2, 2024, "UVA")));
            return c;
        }

        /// <summary>
        /// A note of series A for P2 in section 1, holding one line with the given article and one
        /// safata of quantity 5.
        /// </summary>
        private static Alb_liq Albaran(long numero, int campaña, string articulo)
        {
            return new Alb_liq
            {
                Serie = "A", Numero = numero, Fk_persona = "P2", Fk_seccion = 1, Fk_campaña = campaña,
                Alb_liq_lin = new List<Alb_liq_lin> { new Alb_liq_lin { Id = Guid.NewGuid(), Fk_articulo = articulo, Alb_liq_lin_safata = new List<Alb_liq_lin_safata> { new Alb_liq_lin_safata { Id = Guid.NewGuid(), Cantidad = 5 } } } }
            };
        }

        /// <summary>
        /// The settlement's Id equals its number. Its single line of 500 is linked to a delivery
        /// line only when one is given.
        /// </summary>
        private static Liquidacione Liquidacion(long numero, short clase, Guid? lineaAlbaran = null)
        {
            return new Liquidacione
            {
                Serie = "L", Numero = numero, Id = numero, Fk_persona = "P2", Fk_seccion = 1, Fk_campaña = 2024, Clase = clase,
                Liquidaciones_lineas = new List<Liquidaciones_lineas> { new Liquidaciones_lineas { Id = Guid.NewGuid(), Importe = 500, Fk_alb_liq_lin = lineaAlbaran } }
            };
        }

        [Fact]
        public void LosAlbaranesSeGuardanBuscanYBorran()
        {
            var c = Empresa();
            var local = new AgrocoopService();
            local.SetServer(Servicio.Servidor);
            local.SetDatabase(nombre);
            // The local service saves A 1 in campaign 2023 with article OLI, which gives the UVA
            // filter below something to exclude.
            Assert.True(local.UpdateAlbLiq(Albaran(1, 2023, "OLI")).Estado);
            Assert.Equal(2, c.Alb_liq_GetWPagFiltro(0, null, "UVA", 1, null, null, null, null, null, null).Single().Numero);
            // 5 is the safata quantity that Albaran puts on every line.
            Assert.Equal(5, c.Alb_liq_GetByIdIncludesSafata("A", 2).Alb_liq_lin[0].Alb_liq_lin_safata[0].Cantidad);
            Assert.Single(c.Alb_liq_GetAlbaranesByCampanaSeccion(null, null, 1, 2024, null, null, null, null, null, null, 1, "", null, null).DeSerializa<List<Alb_liq>>().Single().Alb_liq_lin);
            // Deletes A 2 through the local service, leaving only A 1 for GetListAlbLiq.
            Assert.True(local.DelAlbLiq(local.GetAlbLiq("A", 2)).Estado);
            Assert.Single(local.GetListAlbLiq());
        }

        [Fact]
        public void SeccionesCampañasYParametrosSeLeenPorSeccion()
        {
            var c = Empresa();
            // Creates the fixed analysis parameters that GetParametrosBySeccion counts below.
            c.ParametrosAnalisisCompruebaParametrosFijos();
            Assert.Equal(2, c.Secciones_GetByTipoSeccion("VIN").Single().Codigo);
            // Section 1 holds campaigns 2023 and 2024.
            Assert.Equal(2, c.Campañas_GetColComboBySeccion(1).Count);
            Assert.Equal(3, c.GetParametrosBySeccion("ACE").Count);
        }

        [Fact]
        public void LasLiquidacionesSeGuardanTodasONingunaYDescuentanLosPagosACuenta()
        {
            var c = Empresa();
            var linea = c.Alb_liq_GetByIdIncludesTotal("A", 2).Alb_liq_lin[0].Id;
            // Settlement 1 (class 0) is unlinked. Settlement 2 (class 1) is linked to the only
            // line of A 2.
            Assert.True(c.Liquidaciones_UpdateAll(new List<Liquidacione> { Liquidacion(1, 0), Liquidacion(2, 1, linea) }).Estado);
            Assert.Equal(2, c.Liquidaciones_GetLiquidacionesByClase(1, 2024, null, null, 0, null, null, 1, true, null).Single().Liquidaciones_lineas[0].Numero);
            Func<byte, int> productores = clase => c.Alb_liq_GetV_PersonasByCampanaSeccion(1, 2024, null, null, null, DateTime.MinValue, DateTime.Today, null, false, clase).Count;
            // The expected counts are 0 for class 1, where settlement 2 already covers the only
            // delivery line, and 1 for class 0.
            Assert.Equal(0, productores(1));
            Assert.Equal(1, productores(0));

            Assert.True(c.Pagos_cuenta_UpdateAll(new List<Pagos_cuenta> { new Pagos_cuenta { Id = Guid.NewGuid(), Importe = 200, Id_liquidacion = 2 } }, null).Estado);
            // 500 from the settlement line minus the 200 paid on account gives 300 pending.
            Assert.Equal(300, c.Liquidaciones_GetImportesPendientes(new List<long> { 2 })[2].Pendiente);

            // Settlement 2 already exists, so this batch is expected to fail. The check that
            // follows shows that settlement 3 from the same batch was not kept either.
            Assert.False(c.Liquidaciones_UpdateAll(new List<Liquidacione> { Liquidacion(3, 1), Liquidacion(2, 0) }).Estado);
            Assert.False(c.Liquidaciones_ExistsSerieNumero("L", 3));
        }

        [Fact]
        public void LasFincasDanSusParcelasCultivosYProductores()
        {
            var c = Empresa();
            // The index sets the dates: OLI gets 1 January 2020 and UVA 1 January 2021.
            var cultivos = new[] { "OLI", "UVA" }.Select((a, i) => new Fincas_cultivos { Id = Guid.NewGuid(), Fk_articulo = a, Fecha = new DateTime(2020 + i, 1, 1) }).ToList();
            c.UpdateObjetoGlobal(TipoObjeto.Finca, new ObjGlobal(new Finca { Codigo = 7, Fincas_parcelas = new List<Fincas_parcelas> { new Fincas_parcelas { Codigo = 1, Fincas_cultivos = cultivos } } }));
            c.UpdateObjetoGlobal(TipoObjeto.Productore, new ObjGlobal(new Productore { Id = Guid.NewGuid(), Fk_finca = 7, Tipo_seccion = "ACE", Fk_persona = "P2" }));

            Assert.Equal(2, c.Fincas_GetByIdIncludesTotal(7).Fincas_parcelas[0].Fincas_cultivos.Count);
            // Of the two crops on parcel 1, the one returned is UVA, the later dated one.
            Assert.Equal("UVA", c.Fincas_cultivos_GetByIdFincaParcela(7, 1).Fk_articulo);
            // Section 1 is of type ACE, matching the producer's Tipo_seccion. The expected name is
            // the description seeded for P2.
            Assert.Equal("Berta", c.V_FincasProductoresDescripciones_GetBySeccion(1).Single().Persona);
        }
    }
}

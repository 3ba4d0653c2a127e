/*
 * Checks production orders and bills of materials. Orden creates a fresh company, stores two
 * escandallos (P made from A and B, B made from C) and creates an order of 10 P through
 * OPOperaciones, returning the deserialized result. It also stores the client in the field c, so
 * each test must call Orden before using c. The tests then launch, cancel and query that order and
 * inspect the movements and stock it leaves.
 */
using System;
using System.Linq;
using AgrocoopEntities;
using Globales;
using Xunit;
using static AgrocoopDataDTOs.OperacionEspecial;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Órdenes de producción y escandallos.
    /// </summary>
    [Collection("Servicio")]
    public class ProduccionTests
    {
        private readonly Servicio servicio;

        /// <summary>
        /// Assigned by Orden, not by the constructor, and null until Orden has run.
        /// </summary>
        private IAgrocoopService c;

        public ProduccionTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        private Op Orden()
        {
            // Una orden de 10 P, que lleva 2 A y 3 B; B lleva 2 C.
            c = servicio.Empresa();
            foreach (var e in new[] { "PAB", "BC" })
            {
                // Fk_articulo is the string's first letter and the remaining letters become lines
                // with quantity index plus 2, so PAB gives A with 2 and B with 3, and BC gives C
                // with 2.
                c.UpdateObjetoGlobal(TipoObjeto.Escandallo_cabecera, new ObjGlobal(new Escandallo_cabecera { Id = Guid.NewGuid(), Fk_articulo = e[0] + "", Fk_ft_articulo = e[0] + "-1",
                    Escandallo_lineas = e.Skip(1).Select((a, i) => new Escandallo_lineas { Id = Guid.NewGuid(), Linea = (short)i, Fk_articulo = a.ToString(), Cantidad = i + 2 }).ToList() }));
            }
            return c.OPOperaciones(OrdenMontagem_Crear, new Op { Serie = "OP", Fk_articulo = "P", Fk_almacen = "AL", Fecha_inicio = DateTime.Today, Cantidad = 10 }).DeSerializa<Op>();
        }

        [Fact]
        public void ElEscandalloSigueSusComponentesYNoSeContiene()
        {
            Orden();
            c.UpdateObjetoGlobal(TipoObjeto.FT_articulos, new ObjGlobal(new FT_articulos { Codigo = "P-1", Fk_articulo = "P" }));

            // Lines[1] is B, the second line of P, and its own Lines hold C read from B's
            // escandallo; the concatenation B3C2 checks article and quantity at both levels in one
            // assertion.
            var b = c.Escandallo_GetEscandalloRecursivoByArticulo("P").Lineas[1];
            Assert.Equal("B3C2", b.Fk_articulo + b.Cantidad.ToString("0") + b.Lineas[0].Fk_articulo + b.Lineas[0].Cantidad.ToString("0"));
            Assert.Single(c.FT_Articulos_GetByIdIncludesBasic("P-1").Escandallo_cabecera);
            // P-1 exists, so the next free sheet code for P is P-2.
            Assert.Equal("P-2", c.FT_Articulos_GetNewId("P"));
            Assert.True(c.Escandallo_ValidaLineaParaAñadir(0, "P", "C").Estado);
            // C may be added under P, but adding P under C is refused, since C already sits inside
            // P.
            Assert.False(c.Escandallo_ValidaLineaParaAñadir(0, "C", "P").Estado);
        }

        [Fact]
        public void UnaOrdenSeCreaSeLanzaEnParteYSeAnulaElResto()
        {
            var op = Orden();
            // The components are 10 times the per-unit quantities: 2 A gives 20 and 3 B gives 30.
            Assert.Equal(new[] { 20m, 30m }, op.Op_componentes.Select(l => l.Cantidad));
            // A second create is expected to yield OP-2 with priority 2.
            c.OPOperaciones(OrdenMontagem_Crear, op);
            Assert.Equal(2, c.Op_GetBySerieNumero("OP", 2).Prioridad);

            op.Cantidad_fabricada = 11;
            // 11 exceeds the ordered 10, so the launch is refused.
            Assert.False(c.OPOperaciones(OrdenMontagem_Lanzar, op).Estado);
            // A tiene un lote comprado, del que sale lo que se usa; B no tiene estoc y sale sin lote.
            c.EjecutarSql("SET sql_mode = ''; INSERT INTO `Movimiento` (`Id`, `E_S_N`, `Fecha_hora`, `SerieTipoDoc`, `Articulo`, `Almacen`, `Lote`, `Cantidad`) VALUES (UUID(), 'E', NOW() - INTERVAL 1 DAY, 'AC', 'A', 'AL', 'L1', 20)");
            // The movement inserted just before, with sql_mode emptied so that unset columns take
            // implicit defaults, gives A 20 units in lot L1 before this launch.
            op.Cantidad_fabricada = 6;
            Assert.True(c.OPOperaciones(OrdenMontagem_Lanzar, op).Estado);
            // Launching 6 takes 6 times 2 = 12 A from lot L1 and 6 times 3 = 18 B with no lot, and
            // enters 6 P. Each row is concatenated as type, article, rounded quantity and lot,
            // ordered by article.
            Assert.Equal("SA12L1,SB18,EP6", c.TornaDataTableConsulta("SELECT GROUP_CONCAT(`E_S_N`, `Articulo`, ROUND(`Cantidad`), IFNULL(`Lote`, '') ORDER BY `Articulo`) FROM `Movimiento` WHERE `SerieTipoDoc` = 'OP'").Rows[0][0]);
            // 20 bought minus 12 used leaves 8 in L1.
            Assert.Equal(8m, c.EstocAFecha(null, "AL", "A", "L1", DateTime.Now).Single().Cantidad);

            // After the remaining 4 are cancelled, the close validation is still expected to fail.
            Assert.True(c.OPOperaciones(OrdenMontagem_AnularRestante, op).Estado);
            Assert.False(c.OPOperaciones(OrdenMontagem_ValidaCerrar, op).Estado);
        }

        [Fact]
        public void LasOrdenesDanLoFabricadoYLoPrevisto()
        {
            var op = Orden();
            op.Cantidad_fabricada = 4;
            c.OPOperaciones(OrdenMontagem_Lanzar, op);

            Assert.Equal(2, c.Op_GetBySerieNumeroIncludes("OP", 1).Op_componentes.Count);
            // The 4 launched appear as this month's production.
            Assert.Equal(4m, c.Op_GetProduccionesMesArticulo(DateTime.Today.Year).Single(p => p.Mes == DateTime.Today.Month).Cantidad);
            // 10 ordered minus 4 made leaves 6 foreseen.
            Assert.Equal(6m, c.OP_GetproduccionesPrevistasMes(DateTime.Today).Single().Cantidad);

            c.UpdateObjetoGlobal(TipoObjeto.OP_control_pesos_cabecera, new ObjGlobal(new OP_control_pesos_cabecera { Id = Guid.NewGuid(), Fecha_inicio = DateTime.Now }));
            // A weighing control started now is found by today's date.
            Assert.Single(c.OP_control_pesos_cabecera_GetByFechaInicio(DateTime.Today, true));
        }
    }
}

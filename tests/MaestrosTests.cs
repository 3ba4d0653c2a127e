/*
 * Checks the service's master-data lookups against one shared data set. EmpresaConDatos creates a
 * fresh company and saves a list of entities through UpdateObjetoGlobal, choosing each TipoObjeto
 * by the entity's class name. It then adds rows with plain SQL to tables that have no entity here.
 * Every test calls it first and then queries persons, import codes, municipalities, VAT codes,
 * prices and tags. IdConocido ties children such as accounts, addresses, postal codes and field
 * options to the assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    /// <summary>
    /// Datos maestros.
    /// </summary>
    [Collection("Servicio")]
    public class MaestrosTests
    {
        private readonly Servicio servicio;

        /// <summary>
        /// Static, so all entities in one run reuse the same Guid as the key of an account, an
        /// address, a municipality and a field option at once.
        /// </summary>
        private static readonly Guid IdConocido = Guid.NewGuid();

        public MaestrosTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        private IAgrocoopService EmpresaConDatos()
        {
            var c = servicio.Empresa();
            // P has one active and one inactive address, retention 2, VAT person group 1 and
            // representative R; Q is the only supplier.
            foreach (var e in new Entidad[]
            {
                new Persona
                {
                    Codigo = "P", Fk_forma_pago_cliente = 3, Fk_retencion = 2, Fk_ivas_grupos_personas = 1, Fk_representante = "R", Personas_cuentas = new List<Personas_cuentas> { new Personas_cuentas { Id = IdConocido } },
                    Personas_direcciones = new List<Personas_direcciones> { new Personas_direcciones { Id = IdConocido }, new Personas_direcciones { Id = Guid.NewGuid(), Inactiva = true } }
                },
                new Persona { Codigo = "Q", Proveedor = true, Tarifa = 2 }, new Retencione { Codigo = 2, Porcentaje = 2, Aux_codigo = "a" },
                new Articulo { Codigo = "A", Peso_teorico = 2, Fk_ivas_grupos_articulos = 2 },
                new Iva { Codigo = 1, Porcentaje = 21 }, new Iva { Codigo = 2, Porcentaje = 21, Recargo = 5 }, new Iva { Codigo = 3 },
                new Municipio { Codigo = IdConocido, Descripcion = "Z", Codigo_ine = "9" }, new Codigos_postales { Fk_municipio = IdConocido, Codigo_postal = "46600" },
                new Campos_usuario { Codigo = 1, Tipo = 1, Campos_usuario_opciones = new List<Campos_usuario_opciones> { new Campos_usuario_opciones { Id = IdConocido } } }, new Campos_usuario { Codigo = 2 },
                new Denom_origen_sellos { Codigo = 4, Fk_denom_origen = 7, Codigo_rvc = "R" }, new Dtos_grupos_articulo_persona { Fk_grupo_persona = 1, Fk_grupo_articulo = 2, Descuento = 3 }
            })
            {
                // Enum.Parse throws if an entity class has no TipoObjeto member with the same
                // name, and every save must report Estado true or the setup fails here.
                Assert.True(c.UpdateObjetoGlobal((TipoObjeto)Enum.Parse(typeof(TipoObjeto), e.GetType().Name), new ObjGlobal(e)).Estado);
            }
            // The three Tarifas rows for article A hold the values the price tests expect: 12 with
            // no client, 10 and 5 for client P, and 9 for P from a later date. Tag t is attached
            // to P, Q and article A.
            c.EjecutarSql("INSERT INTO `Personas_contactos` VALUES (UUID(), 'P', '', 3, '', 'e'), (UUID(), 'Q', '', 4, '', 'f'); INSERT INTO `Ivas_grupos_articulo_persona` VALUES (1, 2, 2, 3); "
                + "INSERT INTO `Tags_descripciones` VALUES ('t'); INSERT INTO `Tarifas` VALUES (UUID(), 'A', NULL, 2, 0, '2025-01-01', 0, 12, 0, 0), "
                + "(UUID(), 'A', 'P', NULL, 0, '2025-01-01', 0, 10, 5, 0), (UUID(), 'A', 'P', NULL, 0, '2025-02-01', 50, 9, 0, 0); INSERT INTO `Tags` VALUES (UUID(), 't', 'P', NULL), (UUID(), 't', 'Q', NULL), (UUID(), 't', NULL, 'A')");
            return c;
        }

        [Fact]
        public void Personas()
        {
            var c = EmpresaConDatos();
            // Leaving out inactive addresses keeps only IdConocido; including them counts both.
            Assert.Equal(IdConocido, c.GetDireccionesPersona("P", false).Single().Id);
            Assert.Equal(2, c.GetDireccionesPersona("P", true).Count);
            Assert.Equal(IdConocido, c.Persona_GetByCodigoIncludeDireccionesCuentas("P").Personas_cuentas.Single().Id);
            // The expected 3 is P's Fk_forma_pago_cliente.
            Assert.Equal(3, c.Persona_GetFormaPagoByCodigo("P", true));
            // Only P's contact row has 3 in the column filtered by the list, so Q's row drops out
            // and e is its second email.
            Assert.Equal("e", c.Personas_GetContactos(new[] { "P", "Q" }, new List<int> { 3 }, true).Single().Email2);
            Assert.Equal("Q", c.PersonasNombre_GetByTipoPersona(TipoPersona.Proveedor).Single().Codigo);
            // Only P has a retention, so the result keeps a single entry: retention 2 at 2
            // percent.
            Assert.Equal(2, c.Personas_GetPorcentajesIRPF(new[] { "P", "Q" }).Single().Value.Porcentaje);
        }

        [Fact]
        public void CodigosDeImportacion()
        {
            var c = EmpresaConDatos();
            Assert.Equal(2, c.Retenciones_GetByAuxCodigo("a").Codigo);
            // The expected 7 is the seal's Fk_denom_origen, not the seal's own code 4.
            Assert.Equal(7, c.Denom_origen_sellos_GetCodigoDoByCodigoRvc("R"));
            Assert.Equal(3, c.Dtos_grupos_articulo_persona_GetByCodigosGrupo(1, 2).Descuento);
        }

        [Fact]
        public void Municipios()
        {
            var c = EmpresaConDatos();
            Assert.Equal("Z", c.Municipio_getDescripcion(IdConocido));
            Assert.Equal(IdConocido, c.Municipio_GetByPrimerCodigoPostal("46600").Codigo);
            Assert.Equal(IdConocido, c.Municipio_GetByCodigoIne("9").Codigo);
        }

        [Fact]
        public void Iva()
        {
            var c = EmpresaConDatos();
            // VAT 1 and VAT 2 share the 21 rate, so the surcharge of 5 is what selects code 2.
            Assert.Equal(2, c.Ivas_GetByIvaReIrpf(21, 5).Codigo);
            // The Ivas_grupos_articulo_persona row for person group 1 and article group 2 carries
            // 2 and 3, matching the sales lookup here and the purchase lookup below.
            Assert.Equal(2, c.Ivas_GetByGrupoIvaVentasPersonaGrupoIvaArticulo("P", "A").Codigo);
            Assert.Equal(3, c.Ivas_GetByGrupoIvaComprasPersonaGrupoIvaArticulo("P", "A").Codigo);
        }

        [Fact]
        public void ArticulosYPrecios()
        {
            var c = EmpresaConDatos();
            var f = new DateTime(2025, 1, 9);
            // The date f falls after the first P row takes effect and before the second, so the
            // price is 10; one month later the second row's 9 applies.
            Assert.Equal(10, c.Articulos_GetPrecioArticuloCliente("A", "P", null, 60, f, 0));
            Assert.Equal(9, c.Articulos_GetPrecioArticuloCliente("A", "P", null, 60, f.AddMonths(1), 0));
            // Q has no client-specific row, so the row with no client, carrying 12, is used.
            Assert.Equal(12, c.Articulos_GetPrecioArticuloClienteTarifa("A", "Q", null, 1, null, f, 0, null).Precio);
            Assert.Equal(5, c.Articulos_GetDescuentoArticuloCliente("AV", "A", "P", f, 0).Descuento);
            Assert.Equal(2, c.Articulo_GetPesoTeoricoById("A"));
        }

        [Fact]
        public void CamposYTags()
        {
            var c = EmpresaConDatos();
            Assert.Single(c.Campos_usuario_GetAllIncludesByTipo(1).Single().Campos_usuario_opciones);
            Assert.Equal("t", c.Tags_descripciones_GetAllDesc().Single());
            // A null representative returns both tagged persons, while R returns only P, whose
            // representative is R.
            Assert.Equal(2, c.Tags_GetPersonasByTag("t", null).Count);
            Assert.Equal("P", c.Tags_GetPersonasByTag("t", "R").Single().Codigo);
            Assert.Equal("A", c.Tags_GetArticulosByTag("t").Single().Codigo);
        }
    }
}

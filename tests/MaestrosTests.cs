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
    /// Jobs 11 a 16: personas, códigos de importación, municipios, IVA, artículos y precios, campos y tags.
    /// </summary>
    [Collection("Servicio")]
    public class MaestrosTests
    {
        private readonly Servicio servicio;

        public MaestrosTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        private static void Guarda(IAgrocoopService cliente, params Entidad[] entidades)
        {
            foreach (var entidad in entidades)
            {
                Assert.True(cliente.UpdateObjetoGlobal((TipoObjeto)Enum.Parse(typeof(TipoObjeto), entidad.GetType().Name), new ObjGlobal(entidad)).Estado);
            }
        }

        [Fact]
        public void LasPersonasSeEncuentranConSusDireccionesCuentasYContactos()
        {
            string empresa;
            var c = servicio.Empresa(out empresa);
            var dir = Guid.NewGuid();
            Guarda(c, new Retencione { Codigo = 2, Porcentaje = 2 }, new Persona
            {
                Codigo = "P1", Descripcion = "Ana", Dni = "111A", Id_externo = "X1", Cliente = true, Fk_forma_pago_cliente = 30, Fk_retencion = 2,
                Personas_direcciones = new List<Personas_direcciones> { new Personas_direcciones { Id = dir, Descripcion = "Mayor 1" }, new Personas_direcciones { Id = Guid.NewGuid(), Descripcion = "Vieja", Inactiva = true } },
                Personas_cuentas = new List<Personas_cuentas> { new Personas_cuentas { Id = Guid.NewGuid(), Iban = "ES12" } }
            }, new Persona { Codigo = "P2", Descripcion = "Pere", Proveedor = true });
            c.EjecutarSql("INSERT INTO `Personas_contactos` (`Id`, `Fk_persona`, `Nombre`, `Cargo`, `Email`, `Email2`) VALUES (UUID(), 'P1', 'Joan', 3, 'j@a', 'j2@a'), (UUID(), 'P1', 'Rosa', 4, 'r@a', NULL)");

            Assert.Equal("Mayor 1", c.GetDireccionPersona("P1", dir).Descripcion);
            Assert.Equal(new[] { "Mayor 1" }, c.GetDireccionesPersona("P1", false).Select(d => d.Descripcion));
            Assert.Equal(2, c.GetDireccionesPersona("P1", true).Count);
            Assert.Equal(new object[] { null, dir }, c.GetColComboDireccionesPersona("P1", true).Select(d => d.Codigo));
            Assert.Equal("P1", c.Persona_GetByIdExternoDni("X1", "111A").Codigo);
            Assert.Null(c.Persona_GetByIdExternoDni("X1", "222B"));
            Assert.Equal("P1", c.Persona_GetByIdentificacion("111A").Codigo);
            Assert.Equal("P1", c.Persona_GetByIdExterno("X1").Codigo);
            var persona = c.Persona_GetByCodigoIncludeDireccionesCuentas("P1");
            Assert.Equal(2, persona.Personas_direcciones.Count);
            Assert.Equal("ES12", persona.Personas_cuentas.Single().Iban);
            Assert.Equal(30, c.Persona_GetFormaPagoByCodigo("P1", true));
            Assert.Null(c.Persona_GetFormaPagoByCodigo("P1", false));
            var contacto = c.Personas_GetContactos(new[] { "P1" }, new List<int> { 3 }, true).Single();
            Assert.Equal("j2@a", contacto.Email2);
            Assert.Equal(2, c.Personas_GetContactos(new[] { "P1", "P2" }, null, false).Count);
            var local = new AgrocoopService();
            local.SetServer(Servicio.Servidor);
            local.SetDatabase(empresa);
            Assert.Equal("P1", local.GetPersonasTarjeta("ana", "`Cliente`").Personas.Single().Codigo);
            Assert.Equal("Pere", c.V_Personas_GetByIds(new List<string> { "P2", "P9" }).Single().Descripcion);
            Assert.Equal("P2", c.PersonasNombre_GetByTipoPersona(TipoPersona.Proveedor).Single().Codigo);
            var irpf = c.Personas_GetPorcentajesIRPF(new[] { "P1", "P2" });
            Assert.Equal(2m, irpf["P1"].Porcentaje);
            Assert.Single(irpf);
        }
    }
}

/*
 * Checks several side services, each on a fresh company: documentation files, incidents and their
 * control, user incident permissions, representative visits and automatic reports. Each test
 * writes through one service call and reads the result back through another.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using AgrocoopEntities;
using Globales;
using Xunit;

namespace AgrocoopServiceNetTcp.Tests
{
    [Collection("Servicio")]
    public class RelacionesTests
    {
        private readonly Servicio servicio;

        public RelacionesTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        [Fact]
        public void Documentacion()
        {
            var c = servicio.Empresa();
            // The folder named by the DocumentacionPath setting is created if missing, and an
            // empty file with a unique name is placed in it.
            var fichero = Directory.CreateDirectory(ConfigurationManager.AppSettings["DocumentacionPath"]).FullName + "/" + Guid.NewGuid();
            File.WriteAllText(fichero, "");
            // The first scan registers the new file, and a second scan finds nothing new, so its
            // Tag is 0.
            c.Documentacion_GenerateDocumentacionFromFiles();
            Assert.Equal(0, c.Documentacion_GenerateDocumentacionFromFiles().Tag);
            // The stored path must match the one built here exactly, including the slash.
            Assert.Single(c.Documentacion_GetDocumentacionGeneral(), d => d.Fichero == fichero);
            c.Documentacion_UpdateClienteArticulo(new Documentacion { Fk_persona = "C1", Fecha = DateTime.Now }, null);
            Assert.Single(c.Documentacion_GetByIdCliente("C1"));
            // Deleting from today onward removes the record dated now.
            c.Documentacion_DeleteDocumentacionFromDate(DateTime.Today);
            Assert.Empty(c.Documentacion_GetByIdCliente("C1"));
        }

        [Fact]
        public void Incidencias()
        {
            var c = servicio.Empresa();
            c.Incidencias_UpdateIncidencia(new Incidencia { Fecha = DateTime.Now, Tipo = "G", Proyecto = "P", Usuario = 3, Seguro = true });
            // The incident saved with user 3 is expected on today's first page.
            Assert.Single(c.V_IncidenciasDescripciones_GetFechasPag(0, DateTime.Today, null, 1, 3));
            var control = c.V_IncidenciasDescripciones_GetIncidenciasControl(new List<string> { "P" }, "G");
            // Marking it controlled and saving the list makes the insurance report count one
            // controlled incident.
            control[0].Controlada = true;
            c.Incidencias_UpdateIncidenciasControl(control);
            Assert.Equal(1, c.Incidencias_GetInformeSeguros().Controladas);

            var tipos = new List<Usuario_incidencia> { new Usuario_incidencia { Tipo = "G" } };
            // The out parameters then replace tipos and personas with what is read back, so ana is
            // expected to have type G and person C1.
            c.Usuario_incidencia_Update("ana", tipos, new List<string> { "C1" });
            List<string> personas;
            c.Usuario_incidencia_GetByUsuario("ana", out tipos, out personas);
            Assert.Equal("G C1", tipos.Single().Tipo + " " + personas.Single());
        }

        [Fact]
        public void VisitasRepresentantes()
        {
            var c = servicio.Empresa();
            var dia = new DateTime(2024, 3, 10);
            // Stores visits to C1 and C2 on the same day for R in that month.
            c.Representante_visita_UpdateAll("R", 2024, 3, new[] { "C1", "C2" }.Select(p => new Representante_visita { Fk_persona = p, Fecha = dia }).ToList());
            var visitas = c.Representante_visita_GetVisitasByIdRepresentante("R", 2024, 3);
            visitas.RemoveAll(v => v.Fk_persona == "C2");
            // The second call replaces the month's visits with the list given, so the removed C2
            // visit is deleted rather than kept.
            c.Representante_visita_UpdateAll("R", 2024, 3, visitas);
            // C2 no longer has a visit, so not every client is visited.
            Assert.False(c.Representante_visita_CheckAgentVisitsAllClients("R", new[] { "C1", "C2" }));
            Assert.Equal("C1", c.Representante_visita_GetVisitasReportRepresentantesByFechas(new List<string> { "R" }, dia, dia).Single().Fk_persona);
        }

        [Fact]
        public void InformesAutomaticos()
        {
            var c = servicio.Empresa();
            c.UpdateObjetoGlobal(TipoObjeto.Parametro, new ObjGlobal(new Parametro { Codigo = 1 }));
            c.UpdateObjetoGlobal(TipoObjeto.Tipo_informe_parametros, new ObjGlobal(new Tipo_informe_parametros { Automatico = true }));
            // The first call returns true and the second returns false on the same company, so the
            // first call changes what the second one sees.
            Assert.True(c.Parametro_UpdateFechaIfHasToPrintAutomatico());
            Assert.False(c.Parametro_UpdateFechaIfHasToPrintAutomatico());
            Assert.Single(c.Tipo_informe_parametros_GetInformesActualizar());
        }
    }
}

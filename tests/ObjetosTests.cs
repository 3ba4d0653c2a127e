/*
 * Exercises the service's generic, TipoObjeto-driven access using sales delivery notes and
 * articles. It covers saving a header with its lines, reading with and without includes, applying
 * per-line change states, and deleting a note together with its lines. It also covers validating
 * saves and deletes, listing with filters and pages, and updating many rows at once. Documents are
 * keyed by an ObjGlobal holding the serie and the number, with the number as a long.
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
    /// Cualquier tabla por su TipoObjeto.
    /// </summary>
    [Collection("Servicio")]
    public class ObjetosTests
    {
        private readonly Servicio servicio;

        public ObjetosTests(Servicio servicio)
        {
            this.servicio = servicio;
        }

        private static Alb_venta Albaran(params string[] articulos)
        {
            return new Alb_venta
            {
                Serie = "A",
                Numero = 7,
                Alb_venta_lineas = articulos.Select((a, i) => new Alb_venta_lineas { Id = Guid.NewGuid(), Linea = (short)(i + 1), Fk_articulo = a }).ToList()
            };
        }

        [Fact]
        public void UnDocumentoSeGuardaSeLeeConSusLineasSeCambiaYSeBorra()
        {
            var cliente = servicio.Empresa();
            // The composite key lists the serie first and then the number as a long.
            var clave = new ObjGlobal(new object[] { "A", 7L });

            var guardado = cliente.UpdateObjetoGlobal(TipoObjeto.Alb_venta, new ObjGlobal(Albaran("ACE", "VIN")));
            Assert.True(guardado.Estado, guardado.Mensaje);
            Assert.True(cliente.ExisteByIdGlobal(TipoObjeto.Alb_venta, clave));
            // GetByIdGlobal loads the header alone, so its line collection stays null; only the
            // Includes read fills it.
            Assert.Null(cliente.GetByIdGlobal(TipoObjeto.Alb_venta, clave).DeSerializa<Alb_venta>().Alb_venta_lineas);
            var albaran = cliente.GetByIdIncludesGlobal(TipoObjeto.Alb_venta, clave).DeSerializa<Alb_venta>();
            Assert.Equal(new[] { "ACE", "VIN" }, albaran.Alb_venta_lineas.OrderBy(l => l.Linea).Select(l => l.Fk_articulo));
            // After deserializing, each line's back reference points to the same header instance
            // that holds the list.
            Assert.Same(albaran, albaran.Alb_venta_lineas[0].Alb_venta);
            Assert.Equal(2, cliente.Documentos_GetBySerieNumeroTablasJustas(TipoObjeto.Alb_venta, "A", 7).DeSerializa<Alb_venta>().Alb_venta_lineas.Count);

            albaran.Alb_venta_lineas.Single(l => l.Linea == 1).ChangeTracker.State = ObjectState.Deleted;
            var segunda = albaran.Alb_venta_lineas.Single(l => l.Linea == 2);
            segunda.Fk_articulo = "FRU";
            segunda.ChangeTracker.State = ObjectState.Modified;
            albaran.Alb_venta_lineas.Add(new Alb_venta_lineas { Id = Guid.NewGuid(), Linea = 3, Fk_articulo = "CER" });
            Assert.True(cliente.UpdateObjetoGlobal(TipoObjeto.Alb_venta, new ObjGlobal(albaran)).Estado);
            var personalizado = new ObjGlobal(new object[] { "A", 7L });
            // The auxiliary payload lists the navigation collections to include.
            personalizado.SerializaAux(new List<string> { "Alb_venta_lineas" });
            var leido = cliente.GetByIdIncludesPersonalizadoGlobal(TipoObjeto.Alb_venta, personalizado).DeSerializa<Alb_venta>();
            Assert.Equal(new[] { "FRU", "CER" }, leido.Alb_venta_lineas.OrderBy(l => l.Linea).Select(l => l.Fk_articulo));
            // Serie was never set on the new line, yet every line reads back with A, taken from
            // the header.
            Assert.All(leido.Alb_venta_lineas, l => Assert.Equal("A", l.Serie));

            Assert.True(cliente.DeleteObjetoGlobal(TipoObjeto.Alb_venta, clave).Estado);
            Assert.False(cliente.ExisteByIdGlobal(TipoObjeto.Alb_venta, clave));
            // Deleting the header also removes all its lines, and a second delete fails because
            // the note no longer exists.
            Assert.Equal(0L, cliente.TornaDataTableConsulta("SELECT COUNT(*) FROM `Alb_venta_lineas`").Rows[0][0]);
            Assert.False(cliente.DeleteObjetoGlobal(TipoObjeto.Alb_venta, clave).Estado);
        }

        [Fact]
        public void LasValidacionesDicenQueImpideGuardarYBorrar()
        {
            var cliente = servicio.Empresa();
            cliente.UpdateObjetoGlobal(TipoObjeto.Articulo, new ObjGlobal(new Articulo { Codigo = "ACE", Descripcion = "Aceite" }));
            cliente.UpdateObjetoGlobal(TipoObjeto.Articulo, new ObjGlobal(new Articulo { Codigo = "VIN", Descripcion = "Vino" }));
            cliente.UpdateObjetoGlobal(TipoObjeto.Alb_venta, new ObjGlobal(Albaran("ACE")));

            // A new code passes, a code that is already saved fails with a message naming it, and
            // an empty code fails.
            Assert.True(cliente.ValidaObjetoGlobal(TipoObjeto.Articulo, new ObjGlobal(new Articulo { Codigo = "FRU" })).Estado);
            var duplicado = cliente.ValidaObjetoGlobal(TipoObjeto.Articulo, new ObjGlobal(new Articulo { Codigo = "ACE" }));
            Assert.False(duplicado.Estado);
            Assert.Contains("ACE", duplicado.Mensaje);
            Assert.False(cliente.ValidaObjetoGlobal(TipoObjeto.Articulo, new ObjGlobal(new Articulo { Codigo = "" })).Estado);

            // ACE is used by a line of note A-7, and the message names Alb_venta_lineas as the
            // table holding that reference; VIN is unused and may be deleted.
            var usado = cliente.ValidaObjetoBorrarGlobal(TipoObjeto.Articulo, new ObjGlobal("ACE"));
            Assert.False(usado.Estado);
            Assert.Contains("Alb_venta_lineas", usado.Mensaje);
            Assert.True(cliente.ValidaObjetoBorrarGlobal(TipoObjeto.Articulo, new ObjGlobal("VIN")).Estado);
        }

        [Fact]
        public void LasListasFiltranPaginanYCambianEnMasa()
        {
            var cliente = servicio.Empresa();
            // The sequence table yields 1 to 120; codes are padded to four digits, even numbers
            // become "Aceite n" and odd numbers "Vino n".
            cliente.EjecutarSql("INSERT INTO `Articulo` (`Codigo`, `Descripcion`) SELECT LPAD(seq, 4, '0'), CONCAT(IF(seq % 2 = 0, 'Aceite ', 'Vino '), seq) FROM seq_1_to_120");

            Assert.Equal(120, cliente.GetAllGlobal(TipoObjeto.Articulo).DeSerializa<List<Articulo>>().Count);
            Assert.Equal(60, cliente.GetW(TipoObjeto.Articulo, "`Descripcion` LIKE 'Aceite%'", "").DeSerializa<List<Articulo>>().Count);
            // 120 rows give 2 pages, and the 0-based page 1 starting at 0101 implies 100 rows per
            // page.
            Assert.Equal(2, cliente.GetWNumPages(TipoObjeto.Articulo, "", ""));
            Assert.Equal("0101", cliente.GetWPag(TipoObjeto.Articulo, 1, "", "").DeSerializa<List<Articulo>>()[0].Codigo);
            var filtro = new FiltroBusquedaServicio { Busqueda = "vino", SqlAnd = "`Codigo` > '0100'" };
            // "vino" matches the odd descriptions regardless of case, and codes above 0100 leave
            // the odd numbers 101 to 119, which is ten rows.
            Assert.Equal(10, cliente.GetNumRegistrosFiltrado(TipoObjeto.Articulo, filtro));
            Assert.Equal("0101", cliente.GetPagFiltrado(TipoObjeto.Articulo, filtro).DeSerializa<List<Articulo>>()[0].Codigo);

            // Passing true adds a leading empty entry with a null Codigo, so 120 articles give 121
            // entries.
            var combo = cliente.GetColComboUniversal(TipoObjeto.Articulo, true);
            Assert.Equal(121, combo.Count);
            Assert.Null(combo[0].Codigo);
            // Entry 1 being "Aceite 10" shows the combo is sorted by description as text: "Aceite
            // 10" comes before "Aceite 100" and "Aceite 2".
            Assert.Equal("Aceite 10", combo[1].Descripcion);

            var masiva = cliente.ActualizacionMasiva(new ActMasiva { Tipo = TipoObjeto.Articulo, Campo = "Descripcion", Valor = "Oliva", SqlWhere = "`Descripcion` LIKE 'Aceite%'" });
            Assert.True(masiva.Estado, masiva.Mensaje);
            // Tag.Registros reports the 60 even-numbered rows that were changed.
            Assert.Equal(60, masiva.Tag.Registros);
            Assert.Equal(60, cliente.GetW(TipoObjeto.Articulo, "`Descripcion` = 'Oliva'", "").DeSerializa<List<Articulo>>().Count);
        }
    }
}

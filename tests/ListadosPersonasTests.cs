/*
 * Checks people-related listings on a fresh company database. Each test inserts rows with SQL,
 * then the Valor helper runs one listing with a single PersonasCondicion and reads one column of
 * its only row. The helper looks the table up by the enum member's name, so each listing is
 * expected to return a table named after its ListadosEnum value.
 */
using System.Linq;
using AgrocoopDataDTOs;
using Globales;
using Xunit;
using static AgrocoopDataDTOs.ListadosEnum;

namespace AgrocoopServiceNetTcp.Tests
{
    [Collection("Servicio")]
    public class ListadosPersonasTests
    {
        private readonly IAgrocoopService c;

        public ListadosPersonasTests(Servicio servicio)
        {
            c = servicio.Empresa();
        }

        /// <summary>
        /// Single() makes the helper throw when the filter leaves no rows or more than one, so
        /// every assertion also checks that the filter narrows the result to exactly one row.
        /// </summary>
        private object Valor(ListadosEnum tipo, string campo, object valor, string columna)
        {
            return c.GetDatasetByCondiciones(tipo, new ObjGlobal(new PersonasCondicion { Campo = campo, Valor = valor })).Tables[tipo.ToString()].Select().Single()[columna];
        }

        [Fact]
        public void Calidad()
        {
            // P1's incident is dated in 2023 and P2's is dated now, so filtering by person, or by
            // the year 2023, leaves one row.
            c.EjecutarSql("INSERT INTO Incidencia (Id, Fk_persona, Fecha, Descripcion, Controlada, Seguro) VALUES (UUID(), 'P1', '2023-1-1', 'A', 0, 0), (UUID(), 'P2', NOW(), 'B', 0, 0)");

            Assert.Equal("A", Valor(CalidadIncidencias, "Fk_persona", "P1", "Descripcion"));
            // The year filter is passed as an int while the count column comes back as a long,
            // hence the expected 1L.
            Assert.Equal(1L, Valor(InformeFotoEmpresa, "Año", 2023, "Personas"));
        }

        [Fact]
        public void Personas()
        {
            // R represents C1 and C1 represents C2, forming a chain in which each representative
            // has exactly one client.
            c.EjecutarSql("INSERT INTO Persona (Codigo, Cliente, Socio, Fk_representante) VALUES ('R', 0, 0, NULL), ('C1', 1, 1, 'R'), ('C2', 1, 1, 'C1')");

            Assert.Equal("C1", Valor(ClientesPorRepresentante, "Fk_representante", "R", "Codigo"));
            // Filtering LibroSocios on representative C1 must return C2 only, not C1 itself.
            Assert.Equal("C2", Valor(LibroSocios, "Fk_representante", "C1", "Codigo"));
        }
    }
}

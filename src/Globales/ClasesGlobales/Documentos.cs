/*
 * Plain data carriers with no behaviour: a query by document series, number, person and an
 * optional state; a line query bounded by optional from and to dates; and a document line with
 * quantity, price, amount and state.
 */
using System;

namespace Globales.ClasesGlobales.Documentos
{
    public class TrazabilidadConsultaDTO
    {
        public string SerieTipoDoc { get; set; }

        public string Serie { get; set; }

        public long Numero { get; set; }

        public string Persona { get; set; }

        public byte? Estado { get; set; }
    }

    public class LineasPreciosConsultaDTO
    {
        public string SerieTipoDoc { get; set; }

        public string Persona { get; set; }

        public string Articulo { get; set; }

        public DateTime? FechaDesde { get; set; }

        public DateTime? FechaHasta { get; set; }
    }

    public class LineaDocumentoDTO
    {
        public string Documento { get; set; }

        public Guid Id { get; set; }

        public string Serie { get; set; }

        public long Numero { get; set; }

        /// <summary>
        /// A short, so a line number can't exceed 32767.
        /// </summary>
        public short Linea { get; set; }

        public DateTime Fecha { get; set; }

        public string Persona { get; set; }

        public string Articulo { get; set; }

        public decimal Cantidad { get; set; }

        public decimal Precio { get; set; }

        public decimal Importe { get; set; }

        /// <summary>
        /// Nullable, so a line may carry no origin line.
        /// </summary>
        public Guid? Id_linea_origen { get; set; }

        public byte Estado { get; set; }
    }
}

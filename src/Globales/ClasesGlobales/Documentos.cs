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
    }

    public class LineaDocumentoDTO
    {
    }
}

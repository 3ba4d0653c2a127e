using System.Collections.Generic;
using AgrocoopEntities;
using Globales;

namespace AgrocoopDataDTOs
{
    public class ActMasiva
    {
        public TipoObjeto Tipo { get; set; }

        public string Campo { get; set; }

        public object Valor { get; set; }

        public string SqlWhere { get; set; }

        public int Registros { get; set; }
    }

    public class AlbaranLineaParticion
    {
    }

    public class ArticuloLoteCantidadDTO
    {
    }

    public class ClsEmpresa
    {
        public string Nombre { get; set; }
    }

    public class ColCombo
    {
        public object Codigo { get; set; }

        public string Descripcion { get; set; }
    }

    public class ContactoViewModel
    {
        public string Persona { get; set; }

        public string Nombre { get; set; }

        public string Email { get; set; }

        public string Email2 { get; set; }
    }

    public class DescuentosDTO
    {
        public decimal Descuento { get; set; }
    }

    public class DocumentacionElectronicaInfo
    {
    }

    public class DocumentosEstado
    {
    }

    public class ExistenciasArticuloFecha
    {
    }

    public class ExistenciasArticuloFechaLote
    {
    }

    public class ExistenciasArticuloFechaLoteMovimiento
    {
    }

    public class ExistenciasPmpArticuloLote
    {
    }

    public class FincasCombo
    {
    }

    public class FincasParcelasCombo
    {
    }

    public class InventarioStock
    {
    }

    public class IvasPorcentajes
    {
    }

    public class LineaBalance
    {
    }

    public class LiquidacionCampos
    {
    }

    public class LiquidacionImportesPendientesDTO
    {
    }

    public class MovimientoIterativo
    {
    }

    public class ParametroAnalisis
    {
    }

    public class PeriodicidadClientes
    {
    }

    public class PorcentajeTipoIRPF
    {
        public string Persona { get; set; }

        public short Tipo { get; set; }

        public decimal Porcentaje { get; set; }
    }

    public class PrecioTarifa
    {
        public decimal Precio { get; set; }

        public byte? Tarifa { get; set; }

        public bool Iva_incluido { get; set; }
    }

    public class SeccionesCombo
    {
    }

    public class SerieNumero
    {
        public string Serie { get; set; }

        public long Numero { get; set; }
    }

    public class TarjetasPersonas
    {
        public List<Persona> Personas { get; set; }
    }

    public class VEstocLote
    {
    }

    public class VentasClienteArticulo
    {
    }

    public class VentasInforme
    {
    }
}

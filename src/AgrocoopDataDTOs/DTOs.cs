using System;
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

    public class ArticuloLoteCantidadDTO : ExistenciasArticuloFechaLote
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
    }

    public class DescuentosDTO
    {
    }

    public class DocumentacionElectronicaInfo
    {
    }

    public class DocumentosEstado
    {
    }

    public class ExistenciasArticuloFecha
    {
        public string Articulo { get; set; }

        public decimal Cantidad { get; set; }
    }

    public class ExistenciasArticuloFechaLote : ExistenciasArticuloFecha
    {
        public int? Fk_centro { get; set; }

        public string Almacen { get; set; }

        public string Lote { get; set; }
    }

    public class ExistenciasArticuloFechaLoteMovimiento : V_Movimientos
    {
        public decimal Existencias { get; set; }
    }

    public class ExistenciasPmpArticuloLote : ExistenciasArticuloFechaLote
    {
        public decimal? Precio { get; set; }
    }

    public class FincasCombo
    {
    }

    public class FincasParcelasCombo
    {
    }

    public class InventarioStock : ExistenciasArticuloFechaLote
    {
        public decimal Cantidad_teorica { get; set; }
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

    public class MovimientoIterativo : V_Movimientos
    {
        public int Nivel { get; set; }

        public Guid? Id_padre { get; set; }
    }

    public class ParametroAnalisis
    {
    }

    public class PeriodicidadClientes
    {
    }

    public class PorcentajeTipoIRPF
    {
    }

    public class PrecioTarifa
    {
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
    }

    public class VEstocLote : ExistenciasPmpArticuloLote
    {
        public DateTime Ultimo_movimiento { get; set; }
    }

    public class VentasClienteArticulo
    {
    }

    public class VentasInforme
    {
    }
}

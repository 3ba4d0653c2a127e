/*
 * Plain data shapes that carry query results and parameters between the service and its callers.
 * None has behaviour, and several build on one another by inheritance instead of repeating
 * columns. The stock chain starts at ExistenciasArticuloFecha (article and quantity) and goes to
 * ExistenciasArticuloFechaLote (adds centre, warehouse and lot). From there it goes to
 * ExistenciasPmpArticuloLote (adds a nullable price) and then to VEstocLote (adds the last
 * movement date), so a member typed as a base class also accepts any type further down. Two types
 * extend V_Movimientos instead, and SerieNumero is the Serie and Numero pair that keys the
 * document headers in AgrocoopEntities.
 */
using System;
using System.Collections.Generic;
using AgrocoopEntities;
using Globales;

namespace AgrocoopDataDTOs
{
    /// <summary>
    /// One bulk change: Campo is set to Valor on rows of kind Tipo picked out by SqlWhere. Valor is
    /// object so that any column type fits, which means the caller must pass a value the column
    /// accepts.
    /// </summary>
    public class ActMasiva
    {
        public TipoObjeto Tipo { get; set; }

        public string Campo { get; set; }

        public object Valor { get; set; }

        public string SqlWhere { get; set; }

        public int Registros { get; set; }
    }

    /// <summary>
    /// One person's share of a line. Porcentaje is decimal, so values such as 33.33 and 66.67 keep
    /// their two decimals exactly.
    /// </summary>
    public class AlbaranLineaParticion
    {
        public string Fk_persona { get; set; }

        public decimal Porcentaje { get; set; }
    }

    /// <summary>
    /// Adds no members: it is ExistenciasArticuloFechaLote under its own name, with Articulo,
    /// Cantidad, Fk_centro, Almacen and Lote.
    /// </summary>
    public class ArticuloLoteCantidadDTO : ExistenciasArticuloFechaLote
    {
    }

    public class ClsEmpresa
    {
        public string Nombre { get; set; }
    }

    /// <summary>
    /// Codigo is object so that one combo type can hold int or string codes. Comparing two boxed
    /// codes needs Equals, because == on object compares references.
    /// </summary>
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
        public string Serie { get; set; }

        public long Numero { get; set; }

        public DateTime Fecha { get; set; }

        public string Persona { get; set; }

        public decimal Importe { get; set; }
    }

    public class DocumentosEstado
    {
        public string Documento { get; set; }

        public string Serie { get; set; }

        public long Numero { get; set; }

        public DateTime Fecha { get; set; }

        public string Persona { get; set; }

        public byte Estado { get; set; }
    }

    public class ExistenciasArticuloFecha
    {
        public string Articulo { get; set; }

        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// Adds where the stock sits: a nullable centre, a warehouse and a lot. Articulo and Cantidad
    /// come from the base class.
    /// </summary>
    public class ExistenciasArticuloFechaLote : ExistenciasArticuloFecha
    {
        public int? Fk_centro { get; set; }

        public string Almacen { get; set; }

        public string Lote { get; set; }
    }

    /// <summary>
    /// Extends a movement view row with Existencias, a stock figure carried beside the movement's
    /// own columns.
    /// </summary>
    public class ExistenciasArticuloFechaLoteMovimiento : V_Movimientos
    {
        public decimal Existencias { get; set; }
    }

    /// <summary>
    /// Precio is nullable, so a lot with no price can be told apart from a lot priced at 0.
    /// </summary>
    public class ExistenciasPmpArticuloLote : ExistenciasArticuloFechaLote
    {
        public decimal? Precio { get; set; }
    }

    public class FincasCombo
    {
        public int Codigo { get; set; }

        public string Descripcion { get; set; }
    }

    public class FincasParcelasCombo
    {
        public int Codigo { get; set; }

        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Holds Cantidad_teorica beside the inherited Cantidad, so one row keeps two quantities for
    /// the same article, centre, warehouse and lot.
    /// </summary>
    public class InventarioStock : ExistenciasArticuloFechaLote
    {
        public decimal Cantidad_teorica { get; set; }
    }

    /// <summary>
    /// The type is written with its namespace, AgrocoopEntities.Iva, so it names the entity type
    /// outright.
    /// </summary>
    public class IvasPorcentajes
    {
        public string Articulo { get; set; }

        public AgrocoopEntities.Iva Iva { get; set; }
    }

    public class LineaBalance
    {
        public string Cuenta { get; set; }

        public decimal Debe { get; set; }

        public decimal Haber { get; set; }

        public decimal Saldo { get; set; }

        public decimal Saldo_acumulado { get; set; }
    }

    public class LiquidacionCampos
    {
        public string Persona { get; set; }

        public decimal Cantidad { get; set; }

        public decimal Importe { get; set; }
    }

    public class LiquidacionImportesPendientesDTO
    {
        public long Id { get; set; }

        public decimal Pendiente { get; set; }
    }

    /// <summary>
    /// Nivel and Id_padre let movements form a tree: a row can name its parent movement by Guid,
    /// and because Id_padre is nullable a row may have no parent.
    /// </summary>
    public class MovimientoIterativo : V_Movimientos
    {
        public int Nivel { get; set; }

        public Guid? Id_padre { get; set; }
    }

    public class ParametroAnalisis
    {
        public int Codigo { get; set; }

        public string Descripcion { get; set; }
    }

    public class PeriodicidadClientes
    {
        public string Persona { get; set; }

        public int Facturas { get; set; }

        public DateTime Ultima { get; set; }

        /// <summary>
        /// Dias is nullable and fractional, unlike the whole-number Facturas count.
        /// </summary>
        public decimal? Dias { get; set; }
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

        /// <summary>
        /// Tarifa is nullable, so a price can come with no tariff number. Iva_incluido says whether
        /// Precio already includes VAT.
        /// </summary>
        public byte? Tarifa { get; set; }

        public bool Iva_incluido { get; set; }
    }

    public class SeccionesCombo
    {
        public int Codigo { get; set; }

        public string Descripcion { get; set; }
    }

    /// <summary>
    /// The same pair as the composite key of the document headers: Serie and Numero.
    /// </summary>
    public class SerieNumero
    {
        public string Serie { get; set; }

        public long Numero { get; set; }
    }

    public class TarjetasPersonas
    {
        public List<Persona> Personas { get; set; }
    }

    /// <summary>
    /// The end of the stock chain: article, quantity, centre, warehouse, lot, nullable price and
    /// the date of the last movement.
    /// </summary>
    public class VEstocLote : ExistenciasPmpArticuloLote
    {
        public DateTime Ultimo_movimiento { get; set; }
    }

    public class VentasClienteArticulo
    {
        public string Persona { get; set; }

        public string Articulo { get; set; }

        public decimal Cantidad { get; set; }

        public decimal Importe { get; set; }
    }

    public class VentasInforme
    {
        /// <summary>
        /// Año is spelled with ñ. C# accepts it, but a consumer that binds by property name must
        /// spell it the same way.
        /// </summary>
        public int Año { get; set; }

        public string Articulo { get; set; }

        public decimal Cantidad { get; set; }

        public decimal Importe { get; set; }
    }
}

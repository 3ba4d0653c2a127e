/*
 * Shared enums and plain data carriers: the company table list, the lot-picking order, and DTOs
 * for incidents, representative visits, productions, article component trees, stock lines and
 * document lists with two accounts each. Only BuscarLotesEnum, LineaLoteGenerica and
 * EscandalloLineaViewModel carry rules that the code here relies on; the rest hold values only.
 */
using System;
using System.Collections.Generic;

namespace Globales
{
    /// <summary>
    /// Las tablas de la empresa, por el nombre de su clase (AgrocoopEntities).
    /// </summary>
    public enum TipoObjeto
    {
        /// <summary>
        /// Each member's value is its position from 0, Activo being 0; inserting or reordering
        /// members changes the value of every member after it.
        /// </summary>
        Activo,
        Alb_compra,
        Alb_compra_lineas,
        Alb_compra_previo,
        Alb_liq,
        Alb_liq_lin,
        Alb_venta,
        Alb_venta_lineas,
        Alb_venta_lineas_lotes,
        Almacene,
        Articulo,
        Asientos_cabecera,
        Asientos_codigos_reparto,
        Asientos_cuentas_contables,
        Asientos_linea,
        Campañas,
        Campos_usuario,
        Cat_fitosanitarios,
        Cierres_caja,
        Codigos_postales,
        Contratos_compra,
        Contratos_venta,
        Control_importaciones_N43,
        Denom_origen,
        Denom_origen_sellos,
        Denom_origen_variedad_limites,
        Divisa,
        Documentacion,
        Documentacion_tipos,
        Dtos_grupos_articulo_persona,
        Escandallo_cabecera,
        FT_articulos,
        Fac_compra,
        Fac_compra_lineas,
        Facturas_simpl_cabecera,
        Facturas_venta,
        Facturas_venta_lineas,
        Facturas_venta_lineas_lotes,
        Finca,
        Fincas_cultivos,
        Fincas_parcelas,
        Formas_de_pago,
        Hoja_carga_cabecera,
        Idioma,
        Incidencia,
        Inventario_cabecera,
        Iva,
        Ivas_grupos_articulos,
        Ivas_grupos_personas,
        Liquidacione,
        Movimiento,
        Movimientos_N43,
        Movimientos_caja,
        Movimientos_temporales,
        Municipio,
        OP_control_pesos_cabecera,
        Op,
        Pagos_cuenta,
        Parametro,
        Parametros_analisis,
        Patron,
        Ped_compra,
        Ped_compra_lineas,
        Ped_venta,
        Ped_venta_lineas,
        Ped_venta_previo,
        Persona,
        Personas_direcciones,
        Plantilla_parametros_liq_valor,
        Plantilla_repartos,
        Pres_venta,
        Pres_venta_lineas,
        Productore,
        Relacion_Conceptos_propios_banco,
        Representante_visita,
        Retencione,
        Seccione,
        Sepa_cabecera,
        Series,
        Tipo_informe_parametros,
        Tipos_movimientos,
        Tipos_secciones,
        Unidade,
        Usuario_incidencia,
        cartera_pagos,
        cartera_vencimientos
    }

    /// <summary>
    /// BuscaLotesFuncion orders candidate lots by Primer_movimiento, ascending for Fifo and
    /// descending for Lifo, and fills the requested quantity from the first lots in that order.
    /// </summary>
    public enum BuscarLotesEnum
    {
        Fifo,
        Lifo
    }

    public class V_IncidenciaControl
    {
        public Guid Id { get; set; }

        public DateTime Fecha { get; set; }

        public string Persona { get; set; }

        public string Descripcion { get; set; }

        public bool Controlada { get; set; }
    }

    /// <summary>
    /// Cuántas incidencias de seguros hay y cuántas se han controlado.
    /// </summary>
    public class InformeSegurosTotal
    {
        public int Incidencias { get; set; }

        public int Controladas { get; set; }
    }

    public class RepresentanteVisitasClienteService
    {
        public string Fk_representante { get; set; }

        public string Fk_persona { get; set; }

        public string Persona { get; set; }

        public int Visitas { get; set; }
    }

    public class ProduccionesMesArticulo
    {
        public string Fk_articulo { get; set; }

        /// <summary>
        /// Mes is a plain int; nothing here limits its range.
        /// </summary>
        public int Mes { get; set; }

        public decimal Cantidad { get; set; }
    }

    public class ProduccionesPrevistasArticulo
    {
        public string Fk_articulo { get; set; }

        public decimal Cantidad { get; set; }
    }

    /// <summary>
    /// Un artículo, con Cantidad por unidad de su padre, y sus componentes.
    /// </summary>
    public class EscandalloLineaViewModel
    {
        public string Fk_articulo { get; set; }

        /// <summary>
        /// Multiply Cantidad along the path from the root: 10 units of the top article, a component
        /// at 2 per unit and its own component at 0.5 per unit need 10 × 2 × 0.5 = 10 of the last.
        /// </summary>
        public decimal Cantidad { get; set; }

        /// <summary>
        /// Each child is the same type, so the tree can reach any depth.
        /// </summary>
        public List<EscandalloLineaViewModel> Lineas { get; set; }
    }

    /// <summary>
    /// Adds no members; every value comes from ExistenciasArticuloFechaLote.
    /// </summary>
    public class AlmacenCantidades : AgrocoopDataDTOs.ExistenciasArticuloFechaLote
    {
    }

    /// <summary>
    /// One document for integration: Documento, Serie, Numero, date, person, amount and the two
    /// accounts CuentaDebe and CuentaHaber.
    /// </summary>
    public class DATISADocumentoIntegrar
    {
        public string Documento { get; set; }

        public string Serie { get; set; }

        public long Numero { get; set; }

        public DateTime Fecha { get; set; }

        public string Fk_persona { get; set; }

        public decimal Importe { get; set; }

        public string CuentaDebe { get; set; }

        public string CuentaHaber { get; set; }
    }

    /// <summary>
    /// A date range, the two accounts and the list of documents to integrate.
    /// </summary>
    public class IntegracionDatisaDTO
    {
        public DateTime FechaDesde { get; set; }

        public DateTime FechaHasta { get; set; }

        public string CuentaVentas { get; set; }

        public string CuentaCompras { get; set; }

        public List<DATISADocumentoIntegrar> Documentos { get; set; }
    }

    /// <summary>
    /// BuscaLotes uses this one type both for the request (Articulo, Cantidad, Fk_centro, Almacen)
    /// and for each lot returned, whose Cantidad is cut down to the amount taken from it.
    /// </summary>
    public class LineaLoteGenerica : AgrocoopDataDTOs.ExistenciasArticuloFechaLote
    {
    }
}

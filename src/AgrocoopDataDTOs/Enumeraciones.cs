/*
 * Enumerations shared by the service and its clients: which listing to produce, which special
 * operation to run, and the kinds of wine register, tariff, person and series. None sets explicit
 * values, so each member is numbered from 0 in declaration order, and inserting one in the middle
 * renumbers every member after it. VentaCompraEnum and TipoTarifaEnum have the same two members
 * but are distinct types, so one becomes the other only through a cast.
 */
namespace AgrocoopDataDTOs
{
    /// <summary>
    /// Holds 110 members, from DatasetLcc = 0 to FichaTecnica = 109. The Registro* entries run from
    /// RegistroEtiquetas = 55 to RegistroEspecial = 61.
    /// </summary>
    public enum ListadosEnum
    {
        DatasetLcc,
        BoletinAnalisis,
        FichaHistorialAnalisis,
        RegistroProductores,
        RegistroEnvasadores,
        RegistroReexpedidores,
        CensoEntidades,
        InformeFotoEmpresa,
        FacturasCompra,
        FacturasVenta,
        Copage,
        OpComponentesLotesReales,
        InformeProduccion,
        DiarioTraspasos,
        DiarioRetenciones,
        InformeIncidencias,
        FichajesInformeTrabajador,
        FichajesInformeUsuarios,
        FichajHojaFichajes,
        FichajHojaFichajesPlanificacionAusencias,
        FichajesInformeNumPerfiles,
        CalidadAlbLiqLin,
        GeneralPaises,
        CalidadIncidencias,
        CalidadOp,
        ContratosCompraLineas,
        ContratosVentaLineas,
        PrevisionesVentaLineas,
        AlbarVentaLineas,
        ArticulosControlMovimientos,
        PersonasControlMovimientos,
        LibroSocios,
        FichaPersona,
        Representantes,
        ClientesPorRepresentante,
        EtiquetasPersonas,
        ArticulosControlTarifas,
        ListadoPagosCuenta,
        ActaMuestras,
        ActaMuestrasComprasPedidos,
        ActaMuestrasVentasAlbaranes,
        ActaMuestrasComprasAlbaranes,
        ActaMuestrasVentasCds,
        ActaMuestrasCompraCds,
        ListadoRecepcionesCredenciales,
        ListadoPesosCirculacion,
        ListadoProductoresFincas,
        ActivoExtractoFicha,
        ActivoInventario,
        ActivoFichaActivos,
        FichasdDistribucionars,
        ProyectoFichaActivos,
        RegistroAceite,
        ExportacionVitis,
        InformeInpecciones,
        RegistroEtiquetas,
        RegistroEntrada,
        RegistroSalida,
        RegistroEmbotellado,
        RegistroDepositos,
        RegistroTransformaciones,
        RegistroEspecial,
        RegistroListadoLibros,
        OpCerradasCondiciones,
        FacturasListado,
        FacturasSimplificadasListado,
        ListadoAlbaranesCosechaEstados,
        ListadoAlbaranesCosecha,
        ListadoDiarioAlbaranesCosecha,
        ListadoDiarioAlbaranesCosechaSafata,
        ListadoAvisosASociosAlbaranesCosecha,
        ListadoAvisosASociosAlbaranesCosechaParam,
        FacturasListadoDiario,
        Alb_ventaImprimirEmcs_Do_Color,
        ListadoOperacionListado,
        FacturasSimplificadasListadoDiario,
        ListadoCastellon,
        PedVentaConsulta,
        AlbVentaConsulta,
        AlbVentaDiarioConsulta,
        AlbVentaDiarioPersonaDirEnvioConsulta,
        PresVentaDiarioConsulta,
        PrevisionesVentaDiarioConsulta,
        PrevisionesCompraDiarioConsulta,
        AlbCompraConsulta,
        Facturas_PedidosVentaListadoDiario,
        FacturasContratosVentaListadoDiario,
        FacturasListadoCompra,
        FacturasListadoCompraDiario,
        AlbCompraConsultaDiario,
        FacturasListadoDiarioAnalitico,
        FacturasListadoDiarioAnaliticoCompra,
        ListadoDiarioABCCosecha,
        ListadoLiquidacion,
        ListadoDiarioLiquidacion,
        ListadoExpedientes,
        PropuestasModificacionCenso,
        ImportarDeclaracion,
        ImportarDeclaracionResumen,
        ExportacionFinal,
        DeclaracionCosechaListadoSuperficies,
        InformeHistoricoFincas,
        InformeMunicipios,
        ListadoExpedienteXInformeEntrada,
        ListadoExpedienteXInformeEmbotellado,
        ListadoLibroFiscalEntradas,
        ListadoLibroFiscalSalidas,
        ListadoLibroFiscalExistencias,
        ListadoBasesAlcohol,
        FichaTecnica
    }

    /// <summary>
    /// Two of the OrdenMontagem_ actions have a matching check: ValidaCrear for Crear and
    /// ValidaLanzar for Lanzar. The last five members name inventory and document-line queries.
    /// </summary>
    public enum OperacionEspecial
    {
        OrdenMontagem_GuardaMedianteImportacion,
        OrdenMontagem_GuardarDatosPrincipales,
        OrdenMontagem_Crear,
        OrdenMontagem_Lanzar,
        OrdenMontagem_AnularRestante,
        OrdenMontagem_ValidaCrear,
        OrdenMontagem_ValidaLanzar,
        OrdenMontagem_ValidaCerrar,
        ListadoDiarioInventario,
        LineasDocumentosByFiltro,
        LineasDocumento,
        LineasDocumentoPersonaByFiltro,
        LineasDocumentosAsociados
    }

    /// <summary>
    /// Follows the same order as the Registro* listings in ListadosEnum but has different numbers:
    /// Etiquetas is 0 here, while RegistroEtiquetas is 55 there. Casting a value from one enum to
    /// the other therefore lands on an unrelated member.
    /// </summary>
    public enum TipoRegistroVino
    {
        Etiquetas,
        Entrada,
        Salida,
        Embotellado,
        Depositos,
        Transformaciones,
        EspecialRectificacion
    }

    public enum TipoRegistroAceite
    {
    }

    /// <summary>
    /// Venta is 0, so a property of this type that is never set, such as Previsione.Venta_compra or
    /// AbcVentasParametros.CompraVenta, reads as Venta.
    /// </summary>
    public enum VentaCompraEnum
    {
        Venta,
        Compra
    }

    /// <summary>
    /// Same members and values as VentaCompraEnum, but a separate type.
    /// </summary>
    public enum TipoTarifaEnum
    {
        Venta,
        Compra
    }

    /// <summary>
    /// Cada tipo es la columna de Persona que lo marca.
    /// </summary>
    public enum TipoPersona
    {
        /// <summary>
        /// Values run from 0 to 3 and the enum has no Flags attribute, so types cannot be combined
        /// bitwise: Cliente | Proveedor is 0 | 1 = 1, which is simply Proveedor.
        /// </summary>
        Cliente,
        Proveedor,
        Socio,
        Representante
    }

    /// <summary>
    /// El tipo de documento de una serie, con el código que lleva como SerieTipoDoc.
    /// </summary>
    public enum TipoSerie
    {
        /// <summary>
        /// Values run from FV = 0 to OP = 9. ToString gives the member name, so
        /// TipoSerie.LIQ.ToString() is "LIQ".
        /// </summary>
        FV,
        AV,
        PV,
        PR,
        FC,
        AC,
        PC,
        AL,
        LIQ,
        OP
    }
}

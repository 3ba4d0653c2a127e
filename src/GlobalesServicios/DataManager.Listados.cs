using System;
using System.Data;
using AgrocoopDataDTOs;
using AgrocoopEntities;

namespace GlobalesServicios
{
    /// <summary>
    /// Los DataSet de los listados.
    /// </summary>
    public partial class DataManager
    {
        /// <summary>
        /// Los análisis del expediente: el valor de cada parámetro en cada fecha.
        /// </summary>
        public DataSet EXPEDIENTES_BOLETIN_ANALISIS_GET_DATASET(Guid idExpediente)
        {
            return new Repositorio(db, Variables).Listado("BoletinAnalisis", Repositorio.ConNombres("(SELECT e.`Fk_persona`, e.`Fk_articulo`, e.`Lote`, e.`Grado`, v.`Fecha`, p.`Descripcion` AS `Parametro`, v.`Valor` "
                + "FROM `Expediente` e JOIN `Expedientes_analisis` v ON v.`Fk_expediente` = e.`Id` JOIN `Parametros_analisis` p ON p.`Codigo` = v.`Fk_parametros_analisis` WHERE e.`Id` = @p0)"), null, idExpediente);
        }

        /// <summary>
        /// Las facturas de compra de las personas con retención: su base, el porcentaje y lo retenido.
        /// </summary>
        public DataSet GetDataSetDiarioRetenciones(FacturacionCondicion condicion)
        {
            return new Repositorio(db, Variables).Listado("DiarioRetenciones", "SELECT l.`Serie`, l.`Numero`, l.`Fecha`, l.`Fk_persona`, l.`Persona`, r.`Porcentaje`, SUM(l.`Importe`) AS `Base`, "
                + "SUM(l.`Importe`) * r.`Porcentaje` / 100 AS `Importe` FROM (" + Repositorio.ConNombres(V_LineasDocumento.DeTabla) + ") l JOIN `Persona` p ON p.`Codigo` = l.`Fk_persona` "
                + "JOIN `Retencione` r ON r.`Codigo` = p.`Fk_retencion` GROUP BY 1, 2, 3, 4, 5, 6", new[] { condicion }, "Fac_compra");
        }

        /// <summary>
        /// Por documento y año: cuántas personas, la cantidad y el importe.
        /// </summary>
        public DataSet GetDataSetInformeFotoEmpresa(Condicion condicion)
        {
            return new Repositorio(db, Variables).Listado("InformeFotoEmpresa", "SELECT `Documento`, YEAR(`Fecha`) AS `Año`, COUNT(DISTINCT `Persona`) AS `Personas`, SUM(`Cantidad`) AS `Cantidad`, "
                + "SUM(`Importe`) AS `Importe` FROM `V_LineasDocumento` GROUP BY 1, 2", new[] { condicion });
        }

        public DataSet GetDataSetMunicipios()
        {
            return new Repositorio(db, Variables).Listado("InformeMunicipios", "SELECT m.*, c.`Codigo_postal` FROM `Municipio` m "
                + "LEFT JOIN `Codigos_postales` c ON c.`Fk_municipio` = m.`Codigo`", null);
        }

        /// <summary>
        /// Los movimientos de estoc de las órdenes de producción: lo fabricado y lo consumido.
        /// </summary>
        public DataSet GetDataSet_InformeProduccion(Condicion condicion)
        {
            return new Repositorio(db, Variables).Listado("InformeProduccion", "SELECT * FROM `V_Movimientos` WHERE `SerieTipoDoc` = 'OP'", new[] { condicion });
        }

        /// <summary>
        /// Los asientos del registro de aceite de ese número.
        /// </summary>
        public DataSet GetDatosListadoRegistroAceite(CosechasCondicion condiciones, TipoRegistroAceite tipoRegistro)
        {
            return new Repositorio(db, Variables).Listado("RegistroAceite", Repositorio.ConNombres("`Registro_aceite`") + " WHERE t.`Tipo_registro` = @p0", new[] { condiciones }, (byte)tipoRegistro);
        }

        /// <summary>
        /// Las salidas de un almacén que la misma línea del documento hace entrar en otro.
        /// </summary>
        public DataSet Traspasos_GetDataSet_DiarioTraspasos(ProduccionCondicion condicion)
        {
            return new Repositorio(db, Variables).Listado("DiarioTraspasos", "SELECT s.`Fecha_hora`, s.`SerieTipoDoc`, s.`Tipo_movimiento`, s.`Numero`, s.`Linea`, s.`Articulo`, s.`Articulo_descripcion`, s.`Lote`, "
                + "s.`Almacen` AS `Almacen_origen`, e.`Almacen` AS `Almacen_destino`, s.`Cantidad` FROM `V_Movimientos` s JOIN `Movimiento` e ON (e.`SerieTipoDoc`, e.`Tipo_movimiento`, e.`Numero`, e.`Linea`, e.`E_S_N`) "
                + "<=> (s.`SerieTipoDoc`, s.`Tipo_movimiento`, s.`Numero`, s.`Linea`, 'E') AND e.`Almacen` <> s.`Almacen` WHERE s.`E_S_N` = 'S'", new[] { condicion });
        }
    }
}

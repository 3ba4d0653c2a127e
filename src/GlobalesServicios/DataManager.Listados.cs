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
        public DataSet EXPEDIENTES_BOLETIN_ANALISIS_GET_DATASET(Guid idExpediente)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetDiarioRetenciones(FacturacionCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetInformeFotoEmpresa(Condicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetMunicipios()
        {
            throw new NotImplementedException();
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

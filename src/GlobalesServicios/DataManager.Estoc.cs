using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using AgrocoopEntities;
using Globales;

namespace GlobalesServicios
{
    /// <summary>
    /// Estoc, lotes y ajustes de inventario.
    /// </summary>
    public partial class DataManager
    {
        public ClsEstado<List<LineaLoteGenerica>> BuscaLotes(TipoSerie tipoSerie, string usuario, BuscarLotesEnum tipo, LineaLoteGenerica linea)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<List<Alb_venta_lineas_lotes>> BuscaLotesAlbVenta(TipoSerie tipoSerie, string usuario, Alb_venta_lineas linea)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal BuscaLotesFuncion(SerieNumero docAValidar, List<SerieNumero> docsAsociados, DateTime fechaHasta, string usuario, BuscarLotesEnum tipo, LineaLoteGenerica linea, bool validar, Entities contexto)
        {
            throw new NotImplementedException();
        }

        public List<VEstocLote> EstocAFecha(int? centro, string almacen, string articulo, string lote, DateTime AFecha, bool IncluirEstoc0 = false, DateTime? fechaConMovimientosDesdeParaEstocs0 = null, List<int> listaGruposArticulos = null)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal GeneraAjusteInventarioConEstocCDAgrocoop(int fkCentro, string tipoMov, DataTable tablaCDAgrocoop, DateTime fecha)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal GeneraAjusteInventarioConEstocCDUnio(int fkCentro, string tipoMov, DataTable tablaCDUnio, DateTime fecha)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetConsultaValidaEstoc(TipoSerie TipoTemporal, bool ConsultarTrue_ValidarFalse, string usuario, string almacen, string articulo, string lote, int? centro, bool mostrarEtiquetas, DateTime? AFecha)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal ValidaEstocCualquierDocumento(string stringDocAValidar, List<SerieNumero> listDocsAsociados, DateTime fechaHoraDocumento, List<ArticuloLoteCantidadDTO> listaArticulosLotesAValidar)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Alb_liqRepository : RepositorioDocumento<Alb_liq>
    {
        public Alb_liqRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool Alb_liq_ExistsSerieNumero(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Alb_liq_GetAlbaranesByCampanaSeccion(SerieNumero serieNumero, List<string> personas, int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion, List<string> colSeries, DateTime? fechaInicio, DateTime? fechaFin, byte claseLiquidacion, string idFiltro, List<string> transportistas, bool? repetirAlbaranesLiquidados)
        {
            throw new NotImplementedException();
        }

        public List<Articulo> Alb_liq_GetArticulosByIdParcela(int codigoFinca, int codigoParcela)
        {
            throw new NotImplementedException();
        }

        public Alb_liq Alb_liq_GetByAuxCodigo(string auxCodigo)
        {
            throw new NotImplementedException();
        }

        public Alb_liq Alb_liq_GetByIdIncludesSafata(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public Alb_liq Alb_liq_GetByIdIncludesTotal(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public DataSet Alb_liq_GetDataSet_ListadoAlbaranesCosechaEstados(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Alb_liq_GetDatasetListadoAlbaranesCosecha(Condicion condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Alb_liq_GetDatasetListadoAlbaranesCosecha(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Alb_liq_GetDatasetListadoAvisosASociosAlbaranesCosecha(DocumentacionElectronicaInfo condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Alb_liq_GetDatasetListadoAvisosASociosAlbaranesCosecha(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Alb_liq_GetDatasetListadoDiarioABCCosecha(CosechasCondicion condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Alb_liq_GetDatasetListadoDiarioAlbaranesCosecha(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Alb_liq_GetDatasetListadoDiarioAlbaranesCosechaSafata(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public List<AlbaranLineaParticion> Alb_liq_GetProductoresByFincaSeccion(int idFinca, string tipoSeccion)
        {
            throw new NotImplementedException();
        }

        public List<V_Personas> Alb_liq_GetTransportistasByCampanaSeccion(int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion, DateTime fechaInicio, DateTime fechaFin, List<string> colSeries, bool? repetirLiquidados, byte? claseLiquidacion)
        {
            throw new NotImplementedException();
        }

        public List<V_Personas> Alb_liq_GetV_PersonasByCampanaSeccion(int? seccion, int campana, int? centro, int? empresa, short? tipoliquidacion, DateTime fechaInicio, DateTime fechaFin, List<string> colSeries, bool? repetirLiquidados, byte? claseLiquidacion)
        {
            throw new NotImplementedException();
        }

        public List<Campañas> Campañas_GetCampañasBySeccion(int codigoSeccion)
        {
            throw new NotImplementedException();
        }

        public List<ColCombo> Campañas_GetColComboBySeccion(int codigoSeccion)
        {
            throw new NotImplementedException();
        }

        public List<Alb_liq> GetWPagFiltro(ushort nPag, string persona, string articulo, int? seccion, int? campaña, string serie, long? numero, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros)
        {
            throw new NotImplementedException();
        }

        public int GetWPagesFiltro(string persona, string articulo, int? seccion, int? campaña, string serie, long? numero, DateTime? DesdeFecha, DateTime? HastaFecha, long? NumRegistros)
        {
            throw new NotImplementedException();
        }

        public List<SeccionesCombo> Secciones_GetByTipoSeccion(string tipoSeccion)
        {
            throw new NotImplementedException();
        }
    }
}

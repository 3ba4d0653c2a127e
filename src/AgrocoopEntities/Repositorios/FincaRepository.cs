/*
 * Answers farm queries: single farms with or without their related rows, combo lists of farms and
 * of a farm's plots, the plots themselves ordered by code, and listings over the farm and producer
 * descriptions view. The daily harvest delivery-note listing is handed to Alb_liqRepository, which
 * is built on this repository's context and variables.
 */
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class FincaRepository : Repositorio<Finca>
    {
        public FincaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Passes the conditions unchanged to Alb_liqRepository, which uses the same db context.
        /// </summary>
        public DataSet Alb_liq_GetDatasetListadoDiarioAlbaranesCosecha(List<CosechasCondicion> condiciones)
        {
            return new Alb_liqRepository(db, Variables).Alb_liq_GetDatasetListadoDiarioAlbaranesCosecha(condiciones);
        }

        public Finca Finca_GetByIdFinca(string idFinca)
        {
            return GetById(idFinca);
        }

        public Finca Finca_GetByIdIncludesTotal(int codigo)
        {
            return GetByIdIncludes(codigo);
        }

        public List<FincasCombo> Fincas_GetAllCombo()
        {
            // The condition "1 = 1" filters nothing, so every farm enters the combo.
            return Combo<FincasCombo>("Finca", "1 = 1");
        }

        public List<FincasParcelasCombo> Fincas_parcelas_Combo_GetByIdFinca(int codigoFinca)
        {
            return Combo<FincasParcelasCombo>("Fincas_parcelas", "`Fk_finca` = @p0", codigoFinca);
        }

        public List<Fincas_parcelas> Fincas_parcelas_getByFinca(int CodigoFinca)
        {
            return db.Lista<Fincas_parcelas>("`Fk_finca` = @p0 ORDER BY `Codigo`", CodigoFinca);
        }

        public DataSet GetDatasetListadoDiarioProductoresFincas(List<CosechasCondicion> condiciones)
        {
            return Listado("ListadoProductoresFincas", "SELECT * FROM `V_FincasProductoresDescripciones`", condiciones);
        }

        public List<V_FincasProductoresDescripciones> V_FincasProductoresDescripciones_GetBySeccion(int codigoSeccion)
        {
            // The subquery picks the section type of the section with the given Codigo; when no
            // section matches it yields NULL, which equals nothing, so the list is empty.
            return db.Consulta<V_FincasProductoresDescripciones>("SELECT * FROM `V_FincasProductoresDescripciones` WHERE `Tipo_seccion` = (SELECT `Tipo_seccion` FROM `Seccione` WHERE `Codigo` = @p0)", codigoSeccion);
        }
    }
}

using System;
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

        public DataSet Alb_liq_GetDatasetListadoDiarioAlbaranesCosecha(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public Finca Finca_GetByIdFinca(string idFinca)
        {
            throw new NotImplementedException();
        }

        public Finca Finca_GetByIdIncludesTotal(int codigo)
        {
            throw new NotImplementedException();
        }

        public List<FincasCombo> Fincas_GetAllCombo()
        {
            throw new NotImplementedException();
        }

        public List<FincasParcelasCombo> Fincas_parcelas_Combo_GetByIdFinca(int codigoFinca)
        {
            throw new NotImplementedException();
        }

        public List<Fincas_parcelas> Fincas_parcelas_getByFinca(int CodigoFinca)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetListadoDiarioProductoresFincas(List<CosechasCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public List<V_FincasProductoresDescripciones> V_FincasProductoresDescripciones_GetBySeccion(int codigoSeccion)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Facturas_simpl_cabeceraRepository : Repositorio<Facturas_simpl_cabecera>
    {
        public Facturas_simpl_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public ObjGlobal Facturas_simpl_cabecera_GenerateAlbaranFromFacturaSimpl(Facturas_simpl_cabecera obj, string usuario, int fk_forma_pago, string SeriePorPc, bool simulacion, bool guardar)
        {
            throw new NotImplementedException();
        }

        public ClsEstado<Facturas_simpl_cabecera> Facturas_simpl_cabecera_UpdateAll(Facturas_simpl_cabecera obj, string usuario)
        {
            throw new NotImplementedException();
        }

        public DataSet Facturas_simplificadas_GetDatasetDiario(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetConsulta(List<FacturacionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }
    }
}

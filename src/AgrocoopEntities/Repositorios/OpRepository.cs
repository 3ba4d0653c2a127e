using System;
using System.Collections.Generic;
using System.Data;
using Globales.ClasesGlobales.Documentos;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class OpRepository : Repositorio<Op>
    {
        public OpRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool ExisteSerieNumero(string codigoSerie, long numero)
        {
            throw new NotImplementedException();
        }

        public Op GetByIdIncludes(Guid Id)
        {
            throw new NotImplementedException();
        }

        public Op GetBySerieNumeroIncludes(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDataSetDiarioProduccionOperacionesByCondiciones(List<ProduccionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public List<LineaDocumentoDTO> GetLineasPersona(string persona)
        {
            return Lineas("`Documento` = @p0 AND `Persona` = @p1", persona);
        }

        public Op OP_GetBySerieNumero(string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public List<ProduccionesPrevistasArticulo> OP_GetproduccionesPrevistasMes(DateTime fecha)
        {
            throw new NotImplementedException();
        }

        public DataSet Op_GetDatasetOpCerradasCondiciones(List<ProduccionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public DataSet Op_GetDatasetV_OpComponentesLotesRealesByCondicion(List<ProduccionCondicion> condiciones)
        {
            throw new NotImplementedException();
        }

        public List<ProduccionesMesArticulo> Op_GetProduccionesMesArticulo(int year)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Op_GuardaMedianteImportacion(Op obj)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Op_GuardarDatosPrincipales(ref Op obj, Entities contexto)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Op_anular_restante(Op obj)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Op_crear(Op obj)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Op_lanzar(Op obj)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Op_valida_cerrar(Op obj)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Op_valida_crear(Op obj)
        {
            throw new NotImplementedException();
        }

        public ObjGlobal Op_valida_lanzar(Op obj)
        {
            throw new NotImplementedException();
        }
    }
}

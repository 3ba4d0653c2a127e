using System;
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class PersonaRepository : Repositorio<Persona>
    {
        public PersonaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public Persona GetByCodigoIncludeDireccionesCuentas(string codigo)
        {
            throw new NotImplementedException();
        }

        public Persona GetByIdExterno(string idExterno)
        {
            throw new NotImplementedException();
        }

        public Persona GetByIdExternoDni(string idExterno, string dni)
        {
            throw new NotImplementedException();
        }

        public Persona GetByIdentificacion(string dni)
        {
            throw new NotImplementedException();
        }

        public List<ColCombo> GetColComboDireccionesPersona(string CodigoPersona, bool AñadirNulo)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetCensoEntidades()
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetCensoTerceros()
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetClientesPorRepresentante(PersonasCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetEtiquetasPersona(PersonasCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetFichaPersona(PersonasCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetLibroSocios(PersonasCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetRegistroEnvasadores(string texto)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetRegistroProductores(ObjGlobal obj)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetRepresentantes(PersonasCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDatasetV_PersonasByCondiciones(PersonasCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public Personas_direcciones GetDireccionPersona(string CodigoPersona, Guid CodigoDireccion)
        {
            throw new NotImplementedException();
        }

        public List<Personas_direcciones> GetDireccionesPersona(string CodigoPersona, bool incluirInactivas)
        {
            throw new NotImplementedException();
        }

        public TarjetasPersonas GetPersonasTarjeta(string Busqueda, string sqlAND)
        {
            throw new NotImplementedException();
        }

        public int? Persona_GetFormaPagoByCodigo(string codigo, bool cliente)
        {
            throw new NotImplementedException();
        }

        public List<ContactoViewModel> Personas_GetContactos(IEnumerable<string> personas, List<int> listCargos, bool getEmail2)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, PorcentajeTipoIRPF> Personas_GetPorcentajesIRPF(IEnumerable<string> listPersonas)
        {
            throw new NotImplementedException();
        }
    }
}

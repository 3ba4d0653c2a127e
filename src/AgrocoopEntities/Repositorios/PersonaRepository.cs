/*
 * Looks up persons by code, external id or DNI, and returns their addresses, contacts, payment
 * terms and IRPF rates. It also builds the census and register datasets. Most report methods wrap
 * a single PersonasCondicion in an array for Listado. Contact and IRPF queries build their IN
 * lists with Entities.In, so parameter positions must match the order of the argument array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
            var persona = GetById(codigo);
            // Loads only the Personas_direcciones and Personas_cuentas children, one level deep.
            db.CargaHijos(persona, 1, new[] { "Personas_direcciones", "Personas_cuentas" });
            return persona;
        }

        public Persona GetByIdExterno(string idExterno)
        {
            // Returns the first match, or null when there is none.
            return db.Lista<Persona>("`Id_externo` = @p0", idExterno).FirstOrDefault();
        }

        public Persona GetByIdExternoDni(string idExterno, string dni)
        {
            return db.Lista<Persona>("`Id_externo` = @p0 AND `Dni` = @p1", idExterno, dni).FirstOrDefault();
        }

        public Persona GetByIdentificacion(string dni)
        {
            return db.Lista<Persona>("`Dni` = @p0", dni).FirstOrDefault();
        }

        public List<ColCombo> GetColComboDireccionesPersona(string CodigoPersona, bool AñadirNulo)
        {
            // Inactive addresses are never offered in the combo.
            var combo = GetDireccionesPersona(CodigoPersona, false).Select(d => new ColCombo { Codigo = d.Id, Descripcion = d.Descripcion }).ToList();
            if (AñadirNulo)
            {
                // The blank entry goes first and has no Codigo.
                combo.Insert(0, new ColCombo { Descripcion = "" });
            }
            return combo;
        }

        public DataSet GetDatasetCensoEntidades()
        {
            return Listado("CensoEntidades", "SELECT * FROM `Persona`", null);
        }

        /// <summary>
        /// Los terceros: los proveedores que no son socios.
        /// </summary>
        public DataSet GetDatasetCensoTerceros()
        {
            // IFNULL makes a null Socio count as not a member.
            return Listado("RegistroReexpedidores", "SELECT * FROM `Persona` WHERE `Proveedor` AND NOT IFNULL(`Socio`, 0)", null);
        }

        public DataSet GetDatasetClientesPorRepresentante(PersonasCondicion condicion)
        {
            // The inner join drops clients that have no representative.
            return Listado("ClientesPorRepresentante", "SELECT c.*, r.`Descripcion` AS `Nombre_representante` FROM `Persona` c "
                + "JOIN `Persona` r ON r.`Codigo` = c.`Fk_representante` WHERE c.`Cliente`", new[] { condicion });
        }

        public DataSet GetDatasetEtiquetasPersona(PersonasCondicion condicion)
        {
            // Returns one row per tag, and persons without tags are left out.
            return Listado("EtiquetasPersonas", "SELECT p.*, t.`Fk_tags_descripciones` AS `Etiqueta` FROM `Persona` p "
                + "JOIN `Tags` t ON t.`Fk_persona` = p.`Codigo`", new[] { condicion });
        }

        public DataSet GetDatasetFichaPersona(PersonasCondicion condicion)
        {
            // The LEFT JOIN yields one row per address and keeps persons that have no address.
            return Listado("FichaPersona", "SELECT p.*, d.`Descripcion` AS `Direccion` FROM `Persona` p "
                + "LEFT JOIN `Personas_direcciones` d ON d.`Fk_persona` = p.`Codigo`", new[] { condicion });
        }

        public DataSet GetDatasetLibroSocios(PersonasCondicion condicion)
        {
            return Listado("LibroSocios", "SELECT * FROM `Persona` WHERE `Socio`", new[] { condicion });
        }

        /// <summary>
        /// Los envasadores cuyo nombre contiene el texto.
        /// </summary>
        public DataSet GetDatasetRegistroEnvasadores(string texto)
        {
            // A null text becomes an empty search value.
            return Listado("RegistroEnvasadores", "SELECT * FROM `Persona` WHERE `Envasador`",
                new[] { new Condicion { Campo = "Descripcion", Operador = OperadorCondicion.Contiene, Valor = texto ?? "" } });
        }

        /// <summary>
        /// Los productores de cada finca, con su DNI; obj trae la PersonasCondicion.
        /// </summary>
        public DataSet GetDatasetRegistroProductores(ObjGlobal obj)
        {
            // The condition arrives serialized inside obj and is read back as a PersonasCondicion.
            return Listado("RegistroProductores", "SELECT v.*, p.`Dni` FROM `V_FincasProductoresDescripciones` v "
                + "JOIN `Persona` p ON p.`Codigo` = v.`Fk_persona`", new[] { obj.DeSerializa<PersonasCondicion>() });
        }

        public DataSet GetDatasetRepresentantes(PersonasCondicion condicion)
        {
            return Listado("Representantes", "SELECT * FROM `Persona` WHERE `Representante`", new[] { condicion });
        }

        /// <summary>
        /// Las líneas de los documentos de cada persona.
        /// </summary>
        public DataSet GetDatasetV_PersonasByCondiciones(PersonasCondicion condicion)
        {
            // Each person is repeated for every document line in V_LineasDocumento.
            return Listado("PersonasControlMovimientos", "SELECT * FROM `V_Personas` p JOIN `V_LineasDocumento` v ON v.`Persona` = p.`Codigo`", new[] { condicion });
        }

        public Personas_direcciones GetDireccionPersona(string CodigoPersona, Guid CodigoDireccion)
        {
            return db.Lista<Personas_direcciones>("`Fk_persona` = @p0 AND `Id` = @p1", CodigoPersona, CodigoDireccion).FirstOrDefault();
        }

        public List<Personas_direcciones> GetDireccionesPersona(string CodigoPersona, bool incluirInactivas)
        {
            // When @p1 is true the NOT Inactiva test is bypassed and inactive addresses are
            // included.
            return db.Lista<Personas_direcciones>("`Fk_persona` = @p0 AND (@p1 OR NOT `Inactiva`)", CodigoPersona, incluirInactivas);
        }

        public TarjetasPersonas GetPersonasTarjeta(string busqueda, string sqlAND)
        {
            // The search text is passed as a single parameter wrapped in % signs.
            return new TarjetasPersonas { Personas = db.Lista<Persona>(DataManager.Busqueda(db, "Persona", busqueda, sqlAND), "%" + busqueda + "%") };
        }

        public int? Persona_GetFormaPagoByCodigo(string codigo, bool cliente)
        {
            // The flag picks the client or supplier payment column. The person code stays a
            // parameter, and a null result gives null.
            var forma = db.Escalar(string.Format("SELECT `Fk_forma_pago_{0}` FROM `Persona` WHERE `Codigo` = @p0", cliente ? "cliente" : "proveedor"), codigo);
            return forma == null ? null : Convert.ToInt32(forma);
        }

        public List<ContactoViewModel> Personas_GetContactos(IEnumerable<string> personas, List<int> listCargos, bool getEmail2)
        {
            var lista = personas.Cast<object>().ToList();
            var cargos = (listCargos ?? new List<int>()).Cast<object>().ToList();
            // @p0 is getEmail2, persons take @p1 onward and charges follow them. For example, 3
            // persons use @p1 to @p3 and the first charge is @p4. An empty charge list drops the
            // charge filter, and Email2 is null unless requested.
            return db.Consulta<ContactoViewModel>("SELECT `Fk_persona` AS `Persona`, `Nombre`, `Email`, IF(@p0, `Email2`, NULL) AS `Email2` FROM `Personas_contactos` WHERE "
                + Entities.Where(Entities.In("Fk_persona", lista.Count, 1), cargos.Count == 0 ? null : Entities.In("Cargo", cargos.Count, lista.Count + 1)),
                new object[] { getEmail2 }.Concat(lista).Concat(cargos).ToArray());
        }

        public Dictionary<string, PorcentajeTipoIRPF> Personas_GetPorcentajesIRPF(IEnumerable<string> listPersonas)
        {
            var lista = listPersonas.Cast<object>().ToArray();
            // The inner join leaves out persons with no retention. ToDictionary throws if a person
            // code appears twice in the result.
            return db.Consulta<PorcentajeTipoIRPF>("SELECT `p`.`Codigo` AS `Persona`, `r`.`Codigo` AS `Tipo`, `r`.`Porcentaje` FROM `Retencione` `r` JOIN `Persona` `p` ON `p`.`Fk_retencion` = `r`.`Codigo` WHERE "
                + Entities.In("p.Codigo", lista.Length), lista).ToDictionary(p => p.Persona);
        }
    }
}

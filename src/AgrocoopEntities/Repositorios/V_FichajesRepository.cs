/*
 * Builds the fichaje reports from the V_Fichajes view, each through the base Listado with one
 * Condicion and its own report name. The queries differ in which rows they keep and in how they
 * group them by person, Dia or Perfil.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_FichajesRepository : Repositorio
    {
        public V_FichajesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetHojasFichajes(Condicion condicion)
        {
            // Rows of Tipo 'A' are left out here, while the planning variant below keeps them.
            return Listado("FichajHojaFichajes", "SELECT * FROM `V_Fichajes` WHERE `Tipo` <> 'A'", new[] { condicion });
        }

        public DataSet GetDataSetHojasFichajesPlanificacionAusencias(Condicion condicion)
        {
            return Listado("FichajHojaFichajesPlanificacionAusencias", "SELECT * FROM `V_Fichajes`", new[] { condicion });
        }

        public DataSet GetDataSet_FICHAJES_INFORME_NUM_PERFILES(Condicion condicion)
        {
            // Trabajadores counts each Fk_persona once per Dia and Perfil, however many fichajes
            // that person has.
            return Listado("FichajesInformeNumPerfiles", "SELECT `Dia`, `Perfil`, COUNT(DISTINCT `Fk_persona`) AS `Trabajadores` FROM `V_Fichajes` GROUP BY 1, 2", new[] { condicion });
        }

        public DataSet GetDataSet_Informe_Incidencias(Condicion condicion)
        {
            return Listado("InformeIncidencias", "SELECT * FROM `V_Fichajes` WHERE `Incidencia` <> ''", new[] { condicion });
        }

        /// <summary>
        /// Por trabajador y día: el primer y el último fichaje, y las horas de entrada a salida.
        /// </summary>
        public DataSet GetDataSet_Informe_Trabajador(Condicion condicion)
        {
            // Each S adds and each E subtracts its Unix time, so an E at 08:00 and an S at 16:00
            // on one Dia give 28800 / 3600 = 8 Horas; any other Tipo counts zero.
            return Listado("FichajesInformeTrabajador", "SELECT `Fk_persona`, `Persona`, `Dia`, MIN(`Fecha`) AS `Entrada`, MAX(`Fecha`) AS `Salida`, "
                + "SUM(IF(`Tipo` = 'S', 1, IF(`Tipo` = 'E', -1, 0)) * UNIX_TIMESTAMP(`Fecha`)) / 3600 AS `Horas` FROM `V_Fichajes` GROUP BY 1, 2, 3", new[] { condicion });
        }
    }
}

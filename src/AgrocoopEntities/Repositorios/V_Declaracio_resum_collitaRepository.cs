/*
 * Builds three cosecha datasets through the base Listado: surface per productor and parcela,
 * quantity per finca and campaña, and the V_Declaracio_resum_collita summary narrowed by a
 * Condicion.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class V_Declaracio_resum_collitaRepository : Repositorio
    {
        public V_Declaracio_resum_collitaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// La superficie de cada parcela que toca a cada productor de la finca.
        /// </summary>
        public DataSet GetDataSetES()
        {
            // Porcentaje is a percentage, so a parcela of Superficie 2.5 with a productor at
            // Porcentaje 40 gives 2.5 * 40 / 100 = 1; the LEFT JOIN keeps productores with no
            // matching Persona, leaving Persona NULL.
            return Listado("DeclaracionCosechaListadoSuperficies", "SELECT p.`Fk_persona`, e.`Descripcion` AS `Persona`, f.`Fk_finca`, f.`Codigo` AS `Fk_parcela`, f.`Superficie` * p.`Porcentaje` / 100 AS `Superficie` "
                + "FROM `Fincas_parcelas` f JOIN `Productore` p ON p.`Fk_finca` = f.`Fk_finca` LEFT JOIN `Persona` e ON e.`Codigo` = p.`Fk_persona`", null);
        }

        /// <summary>
        /// Lo cosechado en cada finca por campaña.
        /// </summary>
        public DataSet GetDataSetHistoricoFincas()
        {
            // GROUP BY 1, 2, 3 refers to the first three selected columns: Fk_finca, its
            // Descripcion and Fk_campaña; a finca missing from Finca still appears with a NULL
            // Finca.
            return Listado("InformeHistoricoFincas", "SELECT d.`Fk_finca`, f.`Descripcion` AS `Finca`, d.`Fk_campaña`, SUM(d.`Cantidad`) AS `Cantidad` "
                + "FROM `V_DeclaracionCosechaPrimera` d LEFT JOIN `Finca` f ON f.`Codigo` = d.`Fk_finca` GROUP BY 1, 2, 3", null);
        }

        public DataSet GetDataSetResum(Condicion condiciones)
        {
            return Listado("ImportarDeclaracionResumen", "SELECT * FROM `V_Declaracio_resum_collita`", new[] { condiciones });
        }
    }
}

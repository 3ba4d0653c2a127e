/*
 * Builds the assets-per-project dataset from the shared asset card query.
 */
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class ProyectoRepository : Repositorio
    {
        public ProyectoRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Los activos de cada proyecto.
        /// </summary>
        public DataSet GetDataSetFichaActivos(ProyectosCondicion condiciones)
        {
            // Reuses ActivoRepository.Fichas and keeps only assets that belong to some project.
            return Listado("ProyectoFichaActivos", ActivoRepository.Fichas + " WHERE a.`Fk_proyecto` IS NOT NULL", new[] { condiciones });
        }
    }
}

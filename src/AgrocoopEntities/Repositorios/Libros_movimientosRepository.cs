/*
 * Builds wine register book listings over Libros_movimientos wrapped by ConNombres: one for all
 * books, one limited to a single register type.
 */
using System.Collections.Generic;
using System.Data;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Libros_movimientosRepository : Repositorio
    {
        public Libros_movimientosRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public DataSet GetDataSetListadoLibros(List<LibrosCondicion> condiciones)
        {
            return Listado("RegistroListadoLibros", ConNombres("`Libros_movimientos`"), condiciones);
        }

        public DataSet GetDataSetListadoRegistro(List<LibrosCondicion> condiciones, TipoRegistroVino registro)
        {
            // The register value names the report ("Registro" plus its name) and, cast to byte,
            // becomes @p0, which is compared with Tipo_registro.
            return Listado("Registro" + registro, ConNombres("`Libros_movimientos`") + " WHERE t.`Tipo_registro` = @p0", condiciones, (byte)registro);
        }
    }
}

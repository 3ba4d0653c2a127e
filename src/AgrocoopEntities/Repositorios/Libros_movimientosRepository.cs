using System;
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
            throw new NotImplementedException();
        }

        public DataSet GetDataSetListadoRegistro(List<LibrosCondicion> condiciones, TipoRegistroVino registro)
        {
            throw new NotImplementedException();
        }
    }
}

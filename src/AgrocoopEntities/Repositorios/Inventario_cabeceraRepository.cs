using System;
using System.Collections.Generic;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Inventario_cabeceraRepository : Repositorio<Inventario_cabecera>
    {
        public Inventario_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public void Inventario_GetCantidadTeorica(DateTime fecha, ref List<InventarioStock> lista)
        {
            throw new NotImplementedException();
        }

        public List<V_Movimientos> Inventario_GetMovimientos(InventarioCondicion condicion)
        {
            throw new NotImplementedException();
        }

        public bool Inventario_cabecera_ExistsSerieNumero(Guid id, string serie, long numero)
        {
            throw new NotImplementedException();
        }

        public Inventario_cabecera Inventario_cabecera_GetByIdIncludesAll(Guid codigo)
        {
            throw new NotImplementedException();
        }
    }
}

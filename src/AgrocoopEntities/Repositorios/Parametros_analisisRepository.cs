/*
 * Reads analysis parameters for one section type, either as typed rows or reduced to code and
 * description pairs for combos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgrocoopDataDTOs;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Parametros_analisisRepository : Repositorio<Parametros_analisis>
    {
        public Parametros_analisisRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public List<ColCombo> GetColComboParametrosBySeccion(string tiposeccion)
        {
            // Keeps only Codigo and Descripcion from each parameter of the section.
            return GetParametrosBySeccion(tiposeccion).Select(p => new ColCombo { Codigo = p.Codigo, Descripcion = p.Descripcion }).ToList();
        }

        public List<ParametroAnalisis> GetParametrosBySeccion(string tiposeccion)
        {
            // Filters Parametros_analisis rows by Tipo_seccion.
            return Combo<ParametroAnalisis>("Parametros_analisis", "`Tipo_seccion` = @p0", tiposeccion);
        }
    }
}

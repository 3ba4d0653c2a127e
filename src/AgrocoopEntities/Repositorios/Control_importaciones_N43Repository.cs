/*
 * Saves a list of Control_importaciones_N43 records in one GuardaTodo call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Control_importaciones_N43Repository : Repositorio<Control_importaciones_N43>
    {
        public Control_importaciones_N43Repository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public ClsEstado<Control_importaciones_N43> Control_importaciones_N43_UpdateAll(List<Control_importaciones_N43> listImportaciones)
        {
            // The first record is the result value; FirstOrDefault gives null for an empty list.
            return GuardaTodo(listImportaciones, listImportaciones.FirstOrDefault());
        }
    }
}

/*
 * Lists payments on account with their settlement and person, and saves edited payments together
 * with portfolio due dates in one GuardaTodo call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AgrocoopDataDTOs;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Pagos_cuentaRepository : Repositorio<Pagos_cuenta>
    {
        public Pagos_cuentaRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        /// <summary>
        /// Los pagos a cuenta con la liquidación a que van y su persona.
        /// </summary>
        public DataSet Facturas_venta_GetDatasetPagosCuenta(List<CosechasCondicion> condiciones)
        {
            // Both joins are LEFT, so payments with no settlement still appear, with empty
            // settlement and person columns.
            return Listado("ListadoPagosCuenta", "SELECT c.*, q.`Serie`, q.`Numero`, q.`Fecha`, q.`Fk_persona`, p.`Descripcion` AS `Persona` FROM `Pagos_cuenta` c "
                + "LEFT JOIN `Liquidacione` q ON q.`Id` = c.`Id_liquidacion` LEFT JOIN `Persona` p ON p.`Codigo` = q.`Fk_persona`", condiciones);
        }

        public ClsEstado<Pagos_cuenta> Pagos_cuenta_UpdateAll(List<Pagos_cuenta> listPagos, List<cartera_vencimientos> listaVencimientos)
        {
            // A null due-date list counts as empty. The first payment is passed as the second
            // argument, or null when listPagos is empty.
            return GuardaTodo(listPagos.Concat<Entidad>(listaVencimientos ?? new List<cartera_vencimientos>()), listPagos.FirstOrDefault());
        }
    }
}

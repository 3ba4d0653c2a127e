/*
 * Routes special operations on an Op order to a new OpRepository. Each repository is built over
 * the shared db and dataManager.Variables, and the method returns the ObjGlobal result the
 * repository gives back. Only creation adds a follow-up step, which reorders the day's priorities
 * for the order's centre.
 */
using System;
using System.ServiceModel;
using Globales;
using System.Data.Objects;
using ICSharpCode.SharpZipLib.Zip;
using AgrocoopEntities;
using System.Net.Mail;
using AgrocoopDataDTOs;
using System.Data.SqlClient;
using System.Collections.Concurrent;

using GlobalesServicios;

namespace AgrocoopServiceNetTcp
{
    public partial class AgrocoopService : IAgrocoopService
    {
        public ObjGlobal OPOperaciones(OperacionEspecial operacion, Op obj)
        {
            // An empty connection string counts as unset. The check runs before any repository is
            // created, so the fallback to "master" applies to every case below.
            if (dataManager.Variables.CadenaConexio == "")
            { SetDatabase("master"); }

            switch (operacion)
            {
                case OperacionEspecial.OrdenMontagem_GuardaMedianteImportacion:
                    {
                        // Each case builds its own repository, and none is kept between calls.
                        var rep = new OpRepository(db, dataManager.Variables);

                        return rep.Op_GuardaMedianteImportacion(obj);
                    }
                case OperacionEspecial.OrdenMontagem_GuardarDatosPrincipales:
                    {
                        var rep = new OpRepository(db, dataManager.Variables);

                        // obj is passed by ref, so the repository may replace the caller's Op
                        // instance. The second argument is passed as null.
                        return rep.Op_GuardarDatosPrincipales(ref obj, null);
                    }
                case OperacionEspecial.OrdenMontagem_Crear:
                    {
                        var rep = new OpRepository(db, dataManager.Variables);

                        // Prioridad is read after Op_crear returns. If the repository assigns a
                        // priority to obj, the reordering below is skipped.
                        var resultado = rep.Op_crear(obj);

                        //Porque no se da cuenta que hay un centro nuevo..  Cada día empieza con 1..  Si es la primera , refrescamos todas la de este dia de la empresa
                        if (!obj.Prioridad.HasValue)
                        { dataManager.OP_Ordena_Prioridades_Dia(obj.Fk_centro, obj.Fecha_inicio.ToDateTime()); }

                        return resultado;
                    }
                case OperacionEspecial.OrdenMontagem_Lanzar:
                    {
                        var rep = new OpRepository(db, dataManager.Variables);

                        return rep.Op_lanzar(obj);
                    }
                case OperacionEspecial.OrdenMontagem_AnularRestante:
                    {
                        var rep = new OpRepository(db, dataManager.Variables);

                        return rep.Op_anular_restante(obj);
                    }
                case OperacionEspecial.OrdenMontagem_ValidaCrear:
                    {
                        var rep = new OpRepository(db, dataManager.Variables);

                        return rep.Op_valida_crear(obj);
                    }
                case OperacionEspecial.OrdenMontagem_ValidaLanzar:
                    {
                        var rep = new OpRepository(db, dataManager.Variables);

                        return rep.Op_valida_lanzar(obj);
                    }
                case OperacionEspecial.OrdenMontagem_ValidaCerrar:
                    {
                        var rep = new OpRepository(db, dataManager.Variables);

                        return rep.Op_valida_cerrar(obj);
                    }
                default:
                    // Any unhandled operation throws here. By then, the connection fallback above
                    // may already have switched the database.
                    throw new ArgumentOutOfRangeException("operacion");
            }
        }
    }
}

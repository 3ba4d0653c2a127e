/*
 * Keeps per-user temporary stock movements for a document type, which
 * MovimientoRepository.Existencias adds to posted stock. The set can be replaced as a whole,
 * deleted, or updated one movement at a time from a serialized ObjGlobal.
 */
using System.Collections.Generic;
using Globales;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Movimientos_temporalesRepository : Repositorio<Movimientos_temporales>
    {
        public Movimientos_temporalesRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool DeleteAllByTipus(string serieTipoDoc, string Id_usuario)
        {
            db.Ejecuta("DELETE FROM `Movimientos_temporales` WHERE `SerieTipoDoc` = @p0 AND `Usuario` = @p1", serieTipoDoc, Id_usuario);
            return true;
        }

        public ObjGlobal RefrescaEstocTemporal(string serieTipoDoc, string Id_usuario, List<Movimientos_temporales> listMovimientos)
        {
            return ObjGlobal.Intenta(() =>
            {
                db.EnTransaccion(() =>
                {
                    // The user's earlier rows for the type are deleted first, in the same
                    // transaction, so the new list replaces them instead of adding to them.
                    DeleteAllByTipus(serieTipoDoc, Id_usuario);
                    foreach (var movimiento in listMovimientos)
                    {
                        movimiento.SerieTipoDoc = serieTipoDoc;
                        movimiento.Usuario = Id_usuario;
                        // The state is forced to Added, so every row is inserted whatever state it
                        // arrived with.
                        movimiento.ChangeTracker.State = ObjectState.Added;
                        db.Guarda(movimiento);
                    }
                });
                return listMovimientos;
            });
        }

        public ObjGlobal Update(ObjGlobal obj)
        {
            return ObjGlobal.Intenta(() =>
            {
                var movimiento = obj.DeSerializa<Movimientos_temporales>();
                // Whether a row with this Id and E_S_N exists decides between update and insert.
                movimiento.ChangeTracker.State = Existe(movimiento.Id, movimiento.E_S_N) ? ObjectState.Modified : ObjectState.Added;
                db.Guarda(movimiento);
                return movimiento;
            });
        }
    }
}

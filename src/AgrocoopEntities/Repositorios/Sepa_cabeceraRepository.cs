/*
 * Repository over Sepa_cabecera entities; its one added method asks the base Existe about a serie
 * and numero pair and returns that answer unchanged.
 */
using System;
using GlobalesServicios;

namespace AgrocoopEntities
{
    public class Sepa_cabeceraRepository : Repositorio<Sepa_cabecera>
    {
        public Sepa_cabeceraRepository(Entities db, VariablesServicio variables)
            : base(db, variables)
        {
        }

        public bool Sepa_cabecera_ExistsSerieNumero(string serie, long numero)
        {
            return Existe(serie, numero);
        }
    }
}

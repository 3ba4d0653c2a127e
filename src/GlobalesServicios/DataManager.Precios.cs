using System;
using AgrocoopDataDTOs;
using AgrocoopEntities;

namespace GlobalesServicios
{
    /// <summary>
    /// Precios y descuentos de artículos.
    /// </summary>
    public partial class DataManager
    {
        public DescuentosDTO Articulos_GetDescuentosPorArticuloClienteFecha(string SerieTipoDocOrigen, string articulo, string cliente, DateTime fecha, TipoTarifaEnum tipoTarifa)
        {
            throw new NotImplementedException();
        }

        public decimal Articulos_GetPrecioArticuloCliente(string articulo, string cliente, string representante, decimal? cantidad, DateTime fecha, TipoTarifaEnum tipoTarifa)
        {
            throw new NotImplementedException();
        }

        public PrecioTarifa Articulos_GetPrecioArticuloClienteTarifa(string articulo, string cliente, string representante, decimal? cantidad, byte? tarifaCliente, DateTime fecha, TipoTarifaEnum tipoTarifa, bool? tarifaIvaIncluido)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Linq;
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
            var tarifa = Tarifa(articulo, cliente, null, fecha, tipoTarifa, null, null);
            return new DescuentosDTO { Descuento = tarifa == null ? 0 : tarifa.Descuento };
        }

        public decimal Articulos_GetPrecioArticuloCliente(string articulo, string cliente, string representante, decimal? cantidad, DateTime fecha, TipoTarifaEnum tipoTarifa)
        {
            return Articulos_GetPrecioArticuloClienteTarifa(articulo, cliente, representante, cantidad, null, fecha, tipoTarifa, null).Precio;
        }

        public PrecioTarifa Articulos_GetPrecioArticuloClienteTarifa(string articulo, string cliente, string representante, decimal? cantidad, byte? tarifaCliente, DateTime fecha, TipoTarifaEnum tipoTarifa, bool? tarifaIvaIncluido)
        {
            var tarifa = Tarifa(articulo, cliente, cantidad, fecha, tipoTarifa, tarifaCliente, tarifaIvaIncluido);
            return tarifa == null ? new PrecioTarifa() : new PrecioTarifa { Precio = tarifa.Precio, Tarifa = tarifa.Tarifa, Iva_incluido = tarifa.Iva_incluido };
        }

        /// <summary>
        /// La fila de tarifa del artículo, del tipo dado, vigente en la fecha para la cantidad (la de más
        /// fecha y, en ella, la de más cantidad): la propia del cliente o, si no tiene, la de su número de
        /// tarifa (el dado o el de la persona).
        /// </summary>
        private Tarifas Tarifa(string articulo, string cliente, decimal? cantidad, DateTime fecha, TipoTarifaEnum tipoTarifa, byte? tarifaCliente, bool? ivaIncluido)
        {
            return db.Lista<Tarifas>("`Fk_articulo` = @p0 AND `Tipo_tarifa` = @p1 AND `Fecha` <= @p2 AND `Cantidad` <= @p3 AND (@p6 IS NULL OR `Iva_incluido` = @p6) "
                + "AND (`Fk_persona` = @p4 OR `Fk_persona` IS NULL AND `Tarifa` = COALESCE(@p5, (SELECT `Tarifa` FROM `Persona` WHERE `Codigo` = @p4))) "
                + "ORDER BY `Fk_persona` IS NULL, `Fecha` DESC, `Cantidad` DESC LIMIT 1", articulo, (int)tipoTarifa, fecha, cantidad ?? 0, cliente, tarifaCliente, ivaIncluido).FirstOrDefault();
        }
    }
}

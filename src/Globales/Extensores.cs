/*
 * Converts loose values, as read from data rows, to int and DateTime, mapping null and DBNull to
 * 0, null or DateTime.MinValue.
 */
using System;

namespace Globales
{
    public static class Extensores
    {
        public static int ToInt(this object valor)
        {
            return ToIntNullable(valor) ?? 0;
        }

        public static int? ToIntNullable(this object valor)
        {
            int resultado;
            if (valor == null || valor == DBNull.Value)
            {
                return null;
            }
            // Non-string convertibles go through Convert.ToInt32, which rounds 2.7 to 3 and 2.5 to
            // 2 and throws when out of Int32 range; strings parse only as whole numbers, so "2.5"
            // gives null.
            if (valor is IConvertible && !(valor is string))
            {
                return Convert.ToInt32(valor);
            }
            return int.TryParse(valor.ToString(), out resultado) ? resultado : (int?)null;
        }

        public static DateTime ToDateTime(this object valor)
        {
            return valor == null || valor == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(valor);
        }
    }
}

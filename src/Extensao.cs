/*
 * Converts loosely typed values, such as reader columns, into int, decimal, double, char, DateTime
 * and bool through extension methods on object. The plain forms pass the value to Convert and
 * throw when it cannot convert. The nullable forms first test the value's text with TryParse in
 * the current culture and return null instead of throwing.
 */
using System;

namespace Norvedex.Erp.Construcao.OperacoesFinanceiras.Api
{
    public static class Extensao
    {
        public static int ToInt(this object valor)
        {
            return Convert.ToInt32(valor);
        }

        public static int? ToIntNullable(this object valor)
        {
            // Example: a decimal 5.5 prints as text with a fraction, which int.TryParse rejects,
            // so the result is null rather than a rounded number. DBNull prints as an empty string
            // and also yields null.
            return valor == null || !int.TryParse(valor.ToString(), out int result) ? (int?)null : valor.ToInt();

        }

        public static decimal ToDecimal(this object valor)
        {
            return Convert.ToDecimal(valor);
        }

        public static decimal? ToDecimalNullable(this object valor)
        {
            return valor == null || !decimal.TryParse(valor.ToString(), out decimal result) ? (decimal?)null : valor.ToDecimal();

        }

        public static double ToDouble(this object valor)
        {
            return Convert.ToDouble(valor);
        }

        public static double? ToDoubleNullable(this object valor)
        {
            return valor == null || !Double.TryParse(valor.ToString(), out double result) ? (double?)null : valor.ToDouble();

        }

        public static char ToChar(this object valor)
        {
            return Convert.ToChar(valor);
        }

        public static DateTime ToDateTime(this object valor)
        {
            return Convert.ToDateTime(valor);
        }

        public static DateTime? ToDateTimeNullable(this object valor)
        {
            return valor == null || !DateTime.TryParse(valor.ToString(), out DateTime result) ? (DateTime?)null : valor.ToDateTime();

        }

        public static bool ToBoolean(this object valor)
        {
            // Only text that Boolean.TryParse reads as true, such as "True" in any letter case,
            // gives true. "S", null and DBNull give false.
            return valor != null && Boolean.TryParse(valor.ToString(), out bool result) && result;

        }
    }
}

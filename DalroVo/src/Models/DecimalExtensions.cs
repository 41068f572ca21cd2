/*
 * Formats decimals with Turkish culture rules: a period groups thousands and a comma marks
 * decimals, so 1234.5m gives "1.234,50".
 */
using System.Globalization;

namespace DalroVo.Models
{
    public static class DecimalExtensions
    {
        public static string ToN2TR(this decimal val)
        {
            return val.ToString("N2", CultureInfo.GetCultureInfo("tr-TR"));
        }
        /// <summary>
        /// Duyarlilik sets the number of decimal places: 1234.5m with 3 gives "1.234,500".
        /// </summary>
        public static string ToNXTR(this decimal val, int Duyarlilik)
        {
            return val.ToString("N" + Duyarlilik.ToString(), CultureInfo.GetCultureInfo("tr-TR"));
        }
    }
}

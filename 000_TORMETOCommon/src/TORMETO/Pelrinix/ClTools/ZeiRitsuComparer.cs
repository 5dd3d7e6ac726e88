/*
 * Orders tax breakdown rows by rate from high to low, then by tax kind in ascending order.
 */
using System.Collections.Generic;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 税率の内訳の並び順です。税率の降順（税率 0 の非課税を先頭）、同じ税率なら税の種類の昇順です。
    /// </summary>
    public class ZeiRitsuComparer : IComparer<ZeiRitsuComparerKey>
    {
        /// <summary>二つのキーを比べます。</summary>
        public int Compare(ZeiRitsuComparerKey x, ZeiRitsuComparerKey y)
        {
            // A rate of 0 is treated as 100, so tax-exempt rows sort first: 0, 10, 8.
            decimal rateX = x.ZeiRitsu == 0 ? 100 : x.ZeiRitsu;
            decimal rateY = y.ZeiRitsu == 0 ? 100 : y.ZeiRitsu;
            // Comparing Y against X gives descending order.
            int result = rateY.CompareTo(rateX);
            return result != 0 ? result : x.ZeiSyubetsu.CompareTo(y.ZeiSyubetsu);
        }
    }
}

/*
 * Formats the arrears-count option for printing.
 */
using System.Globalization;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ZandakaTool
    {
        /// <summary>残高滞留回数の指定を「すべて」「n回以上」に編集します。</summary>
        public static string EditArrears(Arrears arrears)
        {
            // Arrears.Today prints as "すべて". Any other value prints its number, e.g. 3 becomes
            // "3回以上".
            return arrears == Arrears.Today ? "すべて" : ((int)arrears).ToString(CultureInfo.InvariantCulture) + "回以上";
        }
    }
}

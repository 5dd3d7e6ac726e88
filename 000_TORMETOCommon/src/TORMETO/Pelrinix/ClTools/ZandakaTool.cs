/*
 * Formats the number of past closings as text.
 */
using System.Globalization;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 残高一覧表の編集です。
    /// </summary>
    public static partial class ZandakaTool
    {
        /// <summary>過去の締めの回数を「n回」に編集します。</summary>
        public static string EditRirekiKensu(OutPutRireki rireki)
        {
            // Uses the enum's numeric value with the invariant culture, so 2 becomes "2回".
            return ((int)rireki).ToString(CultureInfo.InvariantCulture) + "回";
        }
    }
}

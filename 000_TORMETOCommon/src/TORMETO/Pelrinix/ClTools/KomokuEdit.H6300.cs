/*
 * Prefixes an inquiry account number with a label, or returns empty text when there is no number.
 */
namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>
        /// 振込の照会口座番号を「口座No.番号」の形に編集します。番号がなければ空文字です。
        /// </summary>
        public static string EditSyokaiKozaNo(string syokaiKozaNo)
        {
            return string.IsNullOrEmpty(syokaiKozaNo) ? string.Empty : "口座No." + syokaiKozaNo;
        }
    }
}

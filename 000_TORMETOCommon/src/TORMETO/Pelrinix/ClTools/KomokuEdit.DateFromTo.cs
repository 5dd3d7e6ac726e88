/*
 * Thin wrappers that forward to the date and item-name overloads of KomokuEdit, plus a padded
 * "順位外" heading.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>期間を「開始 ～ 終了」に編集します（区分は EditDate と同じ。0 は西暦）。</summary>
        public static string EditDateFromTo(NengoMode nengo, int kubun, IntDate from, IntDate to)
        {
            // Trim removes the stray spaces when one end is empty. An empty end date gives "start
            // ～", and two empty dates give just "～".
            return (EditDate(nengo, kubun, from) + " ～ " + EditDate(nengo, kubun, to)).Trim();
        }

        /// <summary>日付（yyyyMMdd の数）を年号付きの表示に編集します（区分は EditDate と同じ。0 は西暦）。</summary>
        public static string EditDateGengo(NengoMode nengo, int kubun, int date)
        {
            return EditDate(nengo, kubun, date);
        }

        /// <summary>項目の呼び名（「別」を付けない）を返します。</summary>
        public static string EditBunruiId(KomokuID id, BESysInfo sysInfo)
        {
            return EditBunruiId(id, sysInfo, false);
        }

        /// <summary>「順位外」の見出しを、商品のコードと名称の間の空白まで（コード桁数＋２）の幅に揃えます。</summary>
        public static string EditJunigai(int syohinKeta)
        {
            // The target width is the code length plus two. For example, a code length of 6 gives
            // 8.
            return "順  位  外".PadRightSpace(syohinKeta + 2);
        }
    }
}

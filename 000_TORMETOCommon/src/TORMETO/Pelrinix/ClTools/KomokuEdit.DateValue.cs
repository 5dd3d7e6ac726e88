/*
 * Lets a caller pass a yyyyMMdd int with an explicit display style by wrapping it in an IntDate
 * for the IntDate overload.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 日付を数（yyyyMMdd）で持つ帳票の行の編集です。
    /// </summary>
    public static partial class KomokuEdit
    {
        /// <summary>日付（yyyyMMdd の数）を表示の形で編集します。0 は空文字です。</summary>
        public static string EditDate(NengoMode nengo, int kubun, int date, DateDisplayStyle style)
        {
            // The IntDate overload makes the empty-date and era decisions.
            return EditDate(nengo, kubun, new IntDate(date), style);
        }
    }
}

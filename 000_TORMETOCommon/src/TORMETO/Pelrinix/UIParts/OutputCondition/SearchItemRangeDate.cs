/*
 * Describes a date-range search item. It stores a calendar style and the date field that should
 * get focus first, and Initialize hands both to the row's SetRangeDateInput. SetValue does
 * nothing, so dates are filled in elsewhere.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 検索条件の項目：日付の範囲（開始～終了）。
    /// </summary>
    public class SearchItemRangeDate : SearchConditionItem
    {
        private readonly CalendarStyle m_CalendarStyle;
        private readonly DateItemType m_FirstFocusItem;

        /// <summary>コンストラクタ</summary>
        /// <param name="text">項目の名前</param>
        /// <param name="id">項目ID</param>
        /// <param name="nengo">会社の暦</param>
        /// <param name="firstFocusItem">日付の入力で最初にフォーカスを置く項目</param>
        public SearchItemRangeDate(string text, KomokuID_Cond id, NengoMode nengo, DateItemType firstFocusItem)
        {
            this.Text = text;
            this.KomokuID_Cond = id;
            this.DisplayType = ControlType.RangeDate;
            // The NengoMode argument is stored in a CalendarStyle field, so NengoMode must be
            // assignable to CalendarStyle.
            this.m_CalendarStyle = nengo;
            this.m_FirstFocusItem = firstFocusItem;
        }

        /// <summary>日付の範囲の入力欄を整えます。</summary>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // Everything stored in the constructor is applied again on each call, so selecting the
            // item a second time reconfigures the row the same way.
            control.SetRangeDateInput(this.m_CalendarStyle, this.m_FirstFocusItem);
        }

        /// <summary>値は帳票が入れます（印刷条件の項目は帳票ごとに違います）。</summary>
        public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
        {
        }
    }
}

/*
 * Describes a code-range search item. The constructor only records the IME mode, the allowed
 * characters and the code length. Initialize later pushes these onto the row's range-code inputs,
 * together with the zero-fill flag and trimming at both ends. SetValue does nothing, so values are
 * filled in elsewhere.
 */
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 検索条件の項目：コードの範囲（開始～終了、参照ボタン付き）。コードは桁数まで 0 で埋めます。
    /// </summary>
    public class SearchItemRangeCodeSet : SearchConditionItem
    {
        private readonly ImeMode m_ImeMode;
        private readonly AllowTextFlags m_AllowTextFlags;
        private readonly int m_CodeLength;

        /// <summary>コンストラクタ</summary>
        /// <param name="text">項目の名前</param>
        /// <param name="id">項目ID</param>
        /// <param name="imeMode">IME</param>
        /// <param name="allowTextFlags">入力できる文字</param>
        /// <param name="codeLength">コードの桁数</param>
        public SearchItemRangeCodeSet(string text, KomokuID_Cond id, ImeMode imeMode, AllowTextFlags allowTextFlags, int codeLength)
        {
            this.Text = text;
            this.KomokuID_Cond = id;
            // Range marks this item as using the row's range-code inputs rather than the text or
            // date inputs.
            this.DisplayType = ControlType.Range;
            this.m_ImeMode = imeMode;
            this.m_AllowTextFlags = allowTextFlags;
            this.m_CodeLength = codeLength;
        }

        /// <summary>コードを桁数まで 0 で埋めるなら true</summary>
        public bool FillZeroFlag { get; set; } = true;

        /// <summary>コードの入力欄を整えます。</summary>
        public override void Initialize(PelrinixSearchCondition control)
        {
            control.RangeCodeSetImeMode = this.m_ImeMode;
            // The maximum input length is two more than the code length, while the limit length is
            // the code length itself; for example, codeLength 6 gives a maximum of 8 and a limit
            // of 6.
            control.RangeCodeMaxCodeLength = this.m_CodeLength + 2;
            control.RangeCodeLimitLength = this.m_CodeLength;
            control.RangeCodeFilterCodeTextFlags = this.m_AllowTextFlags;
            // FillZeroFlag is read only when Initialize runs, so change it before the item is
            // selected; a later change does not reach the row.
            control.RangeCodeFillZeroFlag = this.FillZeroFlag;
            // Both trim modes are always on, whatever the constructor arguments.
            control.RangeCodeTrimStartMode = true;
            control.RangeCodeTrimEndMode = true;
        }

        /// <summary>値は帳票が入れます（印刷条件の項目は帳票ごとに違います）。</summary>
        public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
        {
        }
    }
}

/*
 * Describes a single-text search item. It records the IME mode, the allowed characters and the
 * maximum length, and Initialize passes them to the row's SetTextBoxInput. SetValue does nothing,
 * so values are filled in elsewhere.
 */
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 検索条件の項目：文字列（名前などの部分一致に使います）。
    /// </summary>
    public class SearchItemTextBox : SearchConditionItem
    {
        private readonly ImeMode m_ImeMode;
        private readonly AllowTextFlags m_AllowTextFlags;
        private readonly int m_MaxLength;

        /// <summary>コンストラクタ</summary>
        public SearchItemTextBox(string text, KomokuID_Cond id, ImeMode imeMode, AllowTextFlags allowTextFlags, int maxLength)
        {
            this.Text = text;
            this.KomokuID_Cond = id;
            // TextBox as the DisplayType is what tells this item apart from
            // SearchItemRangeTextBox.
            this.DisplayType = ControlType.TextBox;
            this.m_ImeMode = imeMode;
            this.m_AllowTextFlags = allowTextFlags;
            this.m_MaxLength = maxLength;
        }

        /// <summary>文字列の入力欄を整えます。</summary>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // maxLength is passed through unchanged, so any range limits are the row's concern.
            control.SetTextBoxInput(this.m_ImeMode, this.m_AllowTextFlags, this.m_MaxLength);
        }

        /// <summary>値は帳票が入れます（印刷条件の項目は帳票ごとに違います）。</summary>
        public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
        {
        }
    }
}

/*
 * A combo box that defaults to pick-only. It can size its width from a character count, widen its
 * drop-down list to fit the items, and move focus on once a choice is committed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// コンボボックス。既定は項目から選ぶだけのもの（DropDownList。打ち込めるものは画面の作りが DropDown にします）。AutoTextSize のとき幅を MaxTextLength（半角文字数）に合わせる。
    /// </summary>
    public class TormetoComboBox : ComboBox
    {
        private bool m_AutoTextSize = true;
        private int m_MaxTextLength;

        public TormetoComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        [DefaultValue(true)]
        public bool AutoTextSize
        {
            get { return m_AutoTextSize; }
            set { m_AutoTextSize = value; AdjustWidth(); }
        }

        /// <summary>表示する最大文字数（半角）</summary>
        [DefaultValue(0)]
        public int MaxTextLength
        {
            get { return m_MaxTextLength; }
            set { m_MaxTextLength = value; AdjustWidth(); }
        }

        /// <summary>選んだら次のコントロールへ移る</summary>
        [DefaultValue(false)]
        public bool AutoMoveFocus { get; set; }

        /// <summary>ドロップダウンの幅を一番長い項目に合わせる</summary>
        public void AdjustDropDownWidth()
        {
            // Starts from the control's width, so the list is never narrower than the control.
            // Each item's display text is measured, and the vertical scroll bar width plus 4 is
            // added.
            int width = Width;
            foreach (object item in Items)
            {
                width = System.Math.Max(width, TextRenderer.MeasureText(GetItemText(item), Font).Width + SystemInformation.VerticalScrollBarWidth + 4);
            }
            DropDownWidth = width;
        }

        protected override void OnSelectionChangeCommitted(System.EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (AutoMoveFocus && Parent != null)
            {
                // Moves to the next tab-stop control in tab order under the parent, going into
                // nested containers and wrapping round at the end. Only a choice committed by the
                // user raises this event, not a selection set in code.
                Parent.SelectNextControl(this, true, true, true, true);
            }
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustWidth();
        }

        /// <summary>
        /// Sets the width from TextSizing.WidthOf with 24, but only when AutoTextSize is on,
        /// MaxTextLength is positive and AutoSize is off.
        /// </summary>
        private void AdjustWidth()
        {
            if (m_AutoTextSize && m_MaxTextLength > 0 && !AutoSize)
            {
                Width = TextSizing.WidthOf(Font, m_MaxTextLength, 24);
            }
        }
    }
}

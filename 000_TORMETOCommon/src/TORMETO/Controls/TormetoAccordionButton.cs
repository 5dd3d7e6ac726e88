/*
 * A button that flips Expanded on every click and shows the caption followed by ▲ when expanded or
 * ▼ when collapsed. Text keeps the bare caption separately from the displayed base text, so
 * reading Text never returns the mark, and each change to either rebuilds the display.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 開閉ボタン（押すたびに Expanded が切り替わり、印が ▼/▲ になる）
    /// </summary>
    public class TormetoAccordionButton : Button
    {
        private bool m_Expanded;
        private string m_Caption = string.Empty;

        public TormetoAccordionButton()
        {
        }

        public TormetoAccordionButton(IContainer container)
        {
            // Adding to the designer's container lets it dispose the button with the form.
            container?.Add(this);
        }

        [DefaultValue(false)]
        public bool Expanded
        {
            get { return m_Expanded; }
            set
            {
                // Setting the same value again neither rebuilds the text nor raises
                // ExpandedChanged.
                if (m_Expanded != value)
                {
                    m_Expanded = value;
                    UpdateText();
                    ExpandedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public override string Text
        {
            get { return m_Caption; }
            // A null caption is stored as empty, so the display is then just " ▼" or " ▲".
            set { m_Caption = value ?? string.Empty; UpdateText(); }
        }

        public event EventHandler ExpandedChanged;

        private void UpdateText()
        {
            base.Text = m_Caption + (m_Expanded ? " ▲" : " ▼");
        }

        protected override void OnClick(EventArgs e)
        {
            // Expanded is flipped before base.OnClick, so Click handlers already see the new state
            // and ExpandedChanged fires before Click.
            Expanded = !Expanded;
            base.OnClick(e);
        }
    }
}

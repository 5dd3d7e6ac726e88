using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 検索ボックス。右端のボタンは SearchBoxMode に従い虫めがね（検索）か ×（消す）を示し、
    /// 押すと Clear のときは文字を消し、ほかは ButtonClick を発生させる。
    /// </summary>
    public class TormetoSearchBox : TormetoTextBox
    {
        private readonly Button m_Button = new Button();
        private SearchBoxMode m_SearchBoxMode;

        public TormetoSearchBox()
        {
            AutoTextSize = false;
            m_Button.Dock = DockStyle.Right;
            m_Button.Width = 18;
            m_Button.FlatStyle = FlatStyle.Flat;
            m_Button.FlatAppearance.BorderSize = 0;
            m_Button.TabStop = false;
            m_Button.Cursor = Cursors.Default;
            m_Button.Click += Button_Click;
            Controls.Add(m_Button);
            UpdateButton();
        }

        [DefaultValue(SearchBoxMode.Normal)]
        public SearchBoxMode SearchBoxMode
        {
            get { return m_SearchBoxMode; }
            set { m_SearchBoxMode = value; UpdateButton(); }
        }

        /// <summary>ボタンを押せる</summary>
        [DefaultValue(true)]
        public bool ClickableButton
        {
            get { return m_Button.Enabled; }
            set { m_Button.Enabled = value; }
        }

        /// <summary>Enter で次へ移る</summary>
        [DefaultValue(true)]
        public bool AutoMoveFocus { get; set; } = true;

        /// <summary>ボタンが押された</summary>
        public event EventHandler ButtonClick;

        private void UpdateButton()
        {
            m_Button.Text = m_SearchBoxMode == SearchBoxMode.Clear || m_SearchBoxMode == SearchBoxMode.SearchResult
                || m_SearchBoxMode == SearchBoxMode.ControlResult ? "×" : "検";
        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (m_SearchBoxMode == SearchBoxMode.Clear)
            {
                Clear();
                Focus();
                return;
            }
            ButtonClick?.Invoke(this, EventArgs.Empty);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter && !AutoMoveFocus)
            {
                ButtonClick?.Invoke(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

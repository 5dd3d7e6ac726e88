using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きのテキストボックス
    /// </summary>
    [DefaultEvent("TextChanged")]
    public class TormetoLabeledTextBox : TormetoLabeledControlBase
    {
        private readonly TormetoTextBox m_TextBox = new TormetoTextBox();

        public TormetoLabeledTextBox()
        {
            m_TextBox.AutoTextSize = false;
            m_TextBox.TextChanged += (s, e) => OnTextChanged(e);
            m_TextBox.Validating2 += (s, e) => Validating2?.Invoke(this, e);
            m_TextBox.KeyDown += (s, e) => OnKeyDown(e);
            m_TextBox.F8Press += (s, e) => F8Press?.Invoke(this, e);
            Controls.Add(m_TextBox);
        }

        /// <summary>テキストボックス</summary>
        [Browsable(false)]
        public TormetoTextBox TextBox
        {
            get { return m_TextBox; }
        }

        protected override Control InputControl
        {
            get { return m_TextBox; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return m_TextBox.Text; }
            set { m_TextBox.Text = value; }
        }

        [DefaultValue(32767)]
        public int MaxLength
        {
            get { return m_TextBox.MaxLength; }
            set { m_TextBox.MaxLength = value; }
        }

        [DefaultValue(0)]
        public int LimitLength
        {
            get { return m_TextBox.LimitLength; }
            set { m_TextBox.LimitLength = value; }
        }

        [DefaultValue(AllowTextFlags.None)]
        public AllowTextFlags AllowTextFlags
        {
            get { return m_TextBox.AllowTextFlags; }
            set { m_TextBox.AllowTextFlags = value; }
        }

        [DefaultValue(AllowTextFlags.None)]
        public AllowTextFlags FilterTextFlags
        {
            get { return m_TextBox.FilterTextFlags; }
            set { m_TextBox.FilterTextFlags = value; }
        }

        [DefaultValue(false)]
        public bool TrimStartMode
        {
            get { return m_TextBox.TrimStartMode; }
            set { m_TextBox.TrimStartMode = value; }
        }

        [DefaultValue(false)]
        public bool TrimEndMode
        {
            get { return m_TextBox.TrimEndMode; }
            set { m_TextBox.TrimEndMode = value; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return m_TextBox.ReadOnly; }
            set { m_TextBox.ReadOnly = value; }
        }

        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlign
        {
            get { return m_TextBox.TextAlign; }
            set { m_TextBox.TextAlign = value; }
        }

        [DefaultValue(true)]
        public bool WordWrap
        {
            get { return m_TextBox.WordWrap; }
            set { m_TextBox.WordWrap = value; }
        }

        public new ImeMode ImeMode
        {
            get { return m_TextBox.ImeMode; }
            set { m_TextBox.ImeMode = value; }
        }

        /// <summary>読みを受け取るテキストボックス（IME の読みを渡す相手）</summary>
        [DefaultValue(null)]
        public TormetoLabeledTextBox KanaPartner { get; set; }

        public int SelectionStart
        {
            get { return m_TextBox.SelectionStart; }
            set { m_TextBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return m_TextBox.SelectionLength; }
            set { m_TextBox.SelectionLength = value; }
        }

        public void SelectAll()
        {
            m_TextBox.SelectAll();
        }

        /// <summary>値の検証</summary>
        public event EventHandler<ValidatingEventArgs> Validating2;

        /// <summary>F8 が押された</summary>
        public event EventHandler F8Press;

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            m_TextBox.Focus();
        }
    }
}

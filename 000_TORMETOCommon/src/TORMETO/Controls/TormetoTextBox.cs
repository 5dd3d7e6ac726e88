using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// テキストボックス。AllowTextFlags で入力できる文字を、LimitLength で長さ（半角 1・全角 2）を制限し、
    /// 確定時に TrimStartMode/TrimEndMode で空白を除く。F8 で F8Press を発生させる。
    /// </summary>
    public class TormetoTextBox : TextBox
    {
        private bool m_AutoTextSize = true;
        private int m_MaxTextLength;
        private int m_MaxLine;
        private bool m_Filtering;

        [DefaultValue(true)]
        public bool AutoTextSize
        {
            get { return m_AutoTextSize; }
            set { m_AutoTextSize = value; AdjustSize(); }
        }

        /// <summary>表示する最大文字数（半角）</summary>
        [DefaultValue(0)]
        public int MaxTextLength
        {
            get { return m_MaxTextLength; }
            set { m_MaxTextLength = value; AdjustSize(); }
        }

        /// <summary>複数行のときの表示行数</summary>
        [DefaultValue(0)]
        public int MaxLine
        {
            get { return m_MaxLine; }
            set { m_MaxLine = value; AdjustSize(); }
        }

        /// <summary>入力できる文字（None はすべて。数字・英字を挙げないときは半角英数字に加えて許す種類）</summary>
        [DefaultValue(AllowTextFlags.None)]
        public AllowTextFlags AllowTextFlags { get; set; }

        /// <summary>入力の幅をそろえる文字の種類（全角の数字・英字・空白などを半角に、HankakuKana は全角カタカナを半角に。None はそろえない）</summary>
        [DefaultValue(AllowTextFlags.None)]
        public AllowTextFlags FilterTextFlags { get; set; }

        /// <summary>AllowTextFlags のほかに入力できる文字</summary>
        public char[] AllowChars { get; set; }

        /// <summary>入力できない文字</summary>
        public char[] DenyChars { get; set; }

        /// <summary>入力できる長さ（半角 1・全角 2、0 は制限なし）</summary>
        [DefaultValue(0)]
        public int LimitLength { get; set; }

        [DefaultValue(false)]
        public bool TrimStartMode { get; set; }

        [DefaultValue(false)]
        public bool TrimEndMode { get; set; }

        /// <summary>値（表のセルとして使うときの値）</summary>
        [Browsable(false)]
        public virtual object CellValue
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        /// <summary>F8 が押された</summary>
        public event EventHandler F8Press;

        /// <summary>値の検証</summary>
        public event EventHandler<ValidatingEventArgs> Validating2;

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustSize();
        }

        private void AdjustSize()
        {
            if (m_AutoTextSize && m_MaxTextLength > 0 && !Multiline)
            {
                Width = TextSizing.WidthOf(Font, m_MaxTextLength, 8);
            }
            if (Multiline && m_MaxLine > 0)
            {
                Height = TextSizing.LineHeight(Font) * m_MaxLine + 8;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F8 && F8Press != null)
            {
                F8Press(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                bool extra = AllowChars != null && Array.IndexOf(AllowChars, e.KeyChar) >= 0;
                if ((!extra && !TextFilter.IsAllowed(e.KeyChar, AllowTextFlags)) || (DenyChars != null && Array.IndexOf(DenyChars, e.KeyChar) >= 0))
                {
                    e.Handled = true;
                    return;
                }
                if (LimitLength > 0)
                {
                    string rest = Text.Remove(SelectionStart, SelectionLength);
                    if (TextSizing.ByteLength(rest) + TextSizing.ByteLength(e.KeyChar.ToString()) > LimitLength)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!m_Filtering && (FilterTextFlags != AllowTextFlags.None || LimitLength > 0 || AllowTextFlags != AllowTextFlags.None))
            {
                // FilterTextFlags の種類は幅をそろえ、AllowTextFlags にない文字は除く
                string text = TextFilter.Filter(TextFilter.Convert(Text, FilterTextFlags), AllowTextFlags, DenyChars, AllowChars);
                text = TextSizing.CutByteLength(text, LimitLength);
                if (text != Text)
                {
                    m_Filtering = true;
                    int caret = Math.Min(SelectionStart, text.Length);
                    Text = text;
                    SelectionStart = caret;
                    m_Filtering = false;
                }
            }
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            string text = Text;
            if (TrimStartMode) text = text.TrimStart(' ', '\u3000');
            if (TrimEndMode) text = text.TrimEnd(' ', '\u3000');
            if (text != Text)
            {
                Text = text;
            }
            base.OnValidating(e);
            if (!e.Cancel && Validating2 != null)
            {
                ValidatingEventArgs args = new ValidatingEventArgs(ValidatingTrigger.Validating);
                Validating2(this, args);
                e.Cancel = args.Cancel;
            }
        }
    }
}

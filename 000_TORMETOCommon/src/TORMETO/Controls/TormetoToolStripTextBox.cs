using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ツールバーの検索ボックス（TormetoSearchBox を載せる）。入力の確定（Enter、または IME を使わない入力の変化）で ImeComposed を発生させる。
    /// </summary>
    public class TormetoToolStripTextBox : ToolStripControlHost
    {
        private string m_ComposedText = string.Empty;

        public TormetoToolStripTextBox()
            : base(new TormetoSearchBox())
        {
            TextBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    RaiseComposed();
                }
            };
            TextBox.TextChanged += (s, e) =>
            {
                ImeMode mode = TextBox.ImeMode;
                if (mode == ImeMode.Disable || mode == ImeMode.Off || mode == ImeMode.NoControl || mode == ImeMode.Close || mode == ImeMode.Alpha)
                {
                    RaiseComposed();
                }
            };
        }

        /// <summary>載せた検索ボックス</summary>
        [Browsable(false)]
        public TormetoSearchBox TextBox
        {
            get { return (TormetoSearchBox)Control; }
        }

        public event ImeComposedEventHandler ImeComposed;

        private void RaiseComposed()
        {
            if (Text != m_ComposedText)
            {
                m_ComposedText = Text;
                ImeComposed?.Invoke(this, new ImeComposedEventArgs(Text));
            }
        }
    }
}

/*
 * Describes one key of the function bar as a component: its caption, key and modifier, stacking
 * order and display flags. The setters for Text, Enabled, Visible and EmphasisVisible raise
 * Changed only when the stored value really differs, so a host that redraws on Changed is not
 * called for repeated assignments. PerformClick is how a key press reaches the Click handlers, and
 * the press is dropped while the command is disabled or hidden.
 */
using System;
using System.ComponentModel;

namespace TORMETO.Controls
{
    /// <summary>
    /// ファンクションバーの一つのキー
    /// </summary>
    [ToolboxItem(false)]
    public class TormetoFunctionCommand : Component
    {
        /// <summary>
        /// Kept non-null: the Text setter stores null as an empty string.
        /// </summary>
        private string m_Text = string.Empty;
        private bool m_Enabled = true;
        private bool m_Visible = true;
        private bool m_EmphasisVisible;

        /// <summary>表示文字列</summary>
        public string Text
        {
            get { return m_Text; }
            // Compares against the normalized value, so assigning null while the text is already
            // empty raises no Changed.
            set { if (m_Text != (value ?? string.Empty)) { m_Text = value ?? string.Empty; OnChanged(); } }
        }

        public object Tag { get; set; }

        /// <summary>チップに出す説明</summary>
        public string ToolTipText { get; set; }

        /// <summary>同じキーのコマンドの重なり順（使えるコマンドのうち小さい方を手前に表示する）</summary>
        [DefaultValue(0)]
        public int ZOrder { get; set; }

        /// <summary>キー</summary>
        [DefaultValue(FunctionKey.None)]
        public FunctionKey FunctionKey { get; set; }

        /// <summary>修飾キー</summary>
        [DefaultValue(FunctionModifierKeys.None)]
        public FunctionModifierKeys ModifierKeys { get; set; }

        [DefaultValue(true)]
        public bool Enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled != value) { m_Enabled = value; OnChanged(); } }
        }

        [DefaultValue(true)]
        public bool Visible
        {
            get { return m_Visible; }
            set { if (m_Visible != value) { m_Visible = value; OnChanged(); } }
        }

        /// <summary>強調表示</summary>
        [DefaultValue(false)]
        public bool EmphasisVisible
        {
            get { return m_EmphasisVisible; }
            set { if (m_EmphasisVisible != value) { m_EmphasisVisible = value; OnChanged(); } }
        }

        /// <summary>キーが押された</summary>
        public event EventHandler Click;

        /// <summary>表示が変わった</summary>
        public event EventHandler Changed;

        /// <summary>キーを押したことにする（無効なら何もしない）</summary>
        public void PerformClick()
        {
            // Both flags are checked, so a hidden command that is still enabled does not fire
            // Click.
            if (Enabled && Visible)
            {
                Click?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shared by the four notifying setters and called after the field is updated, so handlers
        /// read the new value.
        /// </summary>
        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}

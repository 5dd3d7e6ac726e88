/*
 * Hosts a fixed-layout panel in a ToolStrip holding a label, a search box and a move button. The
 * item does no lookup itself: Enter in the box raises SearchRequested and the button raises
 * MoveRequested, and subscribers do the work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>
    /// 一覧のツールバーのコード検索。検索ボックスで Enter を押すと SearchRequested が、
    /// 「移動」ボタン（コードの一致する行へ移動します）を押すと MoveRequested が発生します。
    /// </summary>
    public class CodeSearchToolItem : ToolStripControlHost
    {
        private readonly TormetoSearchBox m_SearchBox;
        private readonly Button m_AdvancedButton;

        public CodeSearchToolItem()
            : base(new Panel())
        {
            Panel panel = (Panel)this.Control;
            panel.Size = new Size(214, 22);
            panel.BackColor = SystemColors.Control;
            Label label = new Label { Text = "コード", AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Bounds = new Rectangle(0, 0, 52, 22) };
            m_SearchBox = new TormetoSearchBox { Bounds = new Rectangle(52, 1, 112, 20) };
            // TabStop is false, so tabbing does not land on the button.
            m_AdvancedButton = new Button { Text = "移動", Bounds = new Rectangle(166, 0, 46, 22), UseVisualStyleBackColor = true, TabStop = false };
            panel.Controls.AddRange(new Control[] { label, m_SearchBox, m_AdvancedButton });
            m_SearchBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Marking the key handled and suppressing the key press keeps the Enter from
                    // reaching the text box as input.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    this.SearchRequested?.Invoke(this, EventArgs.Empty);
                }
            };
            m_AdvancedButton.Click += (s, e) => this.MoveRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>検索ボックス</summary>
        [Browsable(false)]
        public TormetoSearchBox SearchBox
        {
            get { return m_SearchBox; }
        }

        /// <summary>「移動」ボタンを表示するか</summary>
        public bool AdvancedButtonVisible
        {
            get { return m_AdvancedButton.Visible; }
            set
            {
                m_AdvancedButton.Visible = value;
                // The button starts at x 166, so hiding it shrinks the panel from 214 to 166
                // pixels and leaves no blank gap after the search box.
                this.Control.Width = value ? 214 : 166;
            }
        }

        /// <summary>検索ボックスで Enter を押したとき</summary>
        public event EventHandler SearchRequested;

        /// <summary>「移動」ボタンを押したとき</summary>
        public event EventHandler MoveRequested;
    }
}

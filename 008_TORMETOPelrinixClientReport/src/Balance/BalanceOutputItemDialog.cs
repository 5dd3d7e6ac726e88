/*
 * Builds a checked list of balance output items from the controller. When the dialog closes with
 * OK, it hands the checked items back to the controller. The controller supplies both the items
 * and their starting check state, and it receives the final selection through SetValue.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    /// <summary>
    /// 残高表の出力項目（選んで出す金額の列）を選ぶ画面です。OK で選んだ項目をコントローラーに渡します。
    /// </summary>
    public class BalanceOutputItemDialog : TormetoDialog
    {
        private readonly BalanceOutputItemDialogController m_Controller;
        private readonly CheckedListBox m_ListOutputItems = new CheckedListBox();

        /// <summary>コンストラクタ</summary>
        /// <param name="controller">出力項目の画面のコントローラー</param>
        public BalanceOutputItemDialog(BalanceOutputItemDialogController controller)
        {
            this.m_Controller = controller;
            this.Text = "出力項目";
            this.ClientSize = new Size(300, 240);
            this.m_ListOutputItems.Name = "ListOutputItems";
            // A single click toggles the check, with no separate select-then-click step.
            this.m_ListOutputItems.CheckOnClick = true;
            this.m_ListOutputItems.Location = new Point(12, 12);
            this.m_ListOutputItems.Size = new Size(276, 170);
            // Anchored on all sides, so the list resizes with the dialog.
            this.m_ListOutputItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.m_ListOutputItems);
            // Each item's own Checked value sets its starting check state.
            foreach (PelrinixListBoxItem item in controller.CreateOutputItems())
            {
                this.m_ListOutputItems.Items.Add(item, item.Checked);
            }
            // The selection is written back on FormClosing, so any close with an OK result is
            // covered, not only the OK button.
            this.FormClosing += this.BalanceOutputItemDialog_FormClosing;
        }

        private void BalanceOutputItemDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // The cast holds because only PelrinixListBoxItem objects are added above. Closing
                // with any result other than OK writes nothing.
                this.m_Controller.SetValue(this.m_ListOutputItems.CheckedItems.Cast<PelrinixListBoxItem>().ToList());
            }
        }
    }
}

/*
 * Sizes the item select dialog around its check list: derived dialogs read the list top and needed
 * height, and UpdateLayout runs once the dialog has loaded.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力項目の一覧の大きさに合わせた画面の配置です。
    /// </summary>
    public partial class PelrinixItemSelectDialog
    {
        /// <summary>一覧の上端（枠の中の位置）</summary>
        protected int CheckedListBoxTop
        {
            get { return this.tormetoGroupBox.DisplayRectangle.Top; }
        }

        /// <summary>表示する項目の数（MaxItemCount、なければ項目の数）を並べるのに要る一覧の高さ</summary>
        protected int CheckedListBoxHeight
        {
            get
            {
                // Count is MaxItemCount when positive, otherwise the items of the CheckedListBox
                // that is the list's first child, or 0 if that child is something else.
                int count = this.MaxItemCount > 0 ? this.MaxItemCount : this.pelrinixCheckedListBox1.Controls[0] is CheckedListBox list ? list.Items.Count : 0;
                // For example, 10 items of height 16 give 10 × 16 + 4 = 164.
                return count * this.pelrinixCheckedListBox1.ItemHeight + 4;
            }
        }

        /// <summary>画面を開くときに配置を整えます。</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so Load handlers have already filled the list when the
            // layout is measured.
            this.UpdateLayout();
        }

        /// <summary>配置を整えます（派生の画面は一覧の高さに合わせて枠と画面の高さを直します）。</summary>
        protected virtual void UpdateLayout()
        {
            this.PerformLayout();
        }
    }
}

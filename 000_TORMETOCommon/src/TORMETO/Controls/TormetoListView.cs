/*
 * A list view that can put a sort arrow on one column header, stretch one column to fill the
 * client width, select items as they are checked, and colour alternate rows. Only one column is
 * marked at a time: the remembered index lets each SetMarking call strip the old arrow before
 * adding the new one. Column fitting runs whenever its index is set and on every resize.
 * RefreshAltBackColor must be called after items change, because row colours are not kept up to
 * date on their own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// リストビュー。SetMarking で列の見出しに並べ替えの印（▲▼）を付ける。
    /// </summary>
    public class TormetoListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Column whose header was last passed to SetMarking, or -1 for none; the next call strips
        /// any arrow from it before marking a new column.
        /// </summary>
        private int m_MarkedColumn = -1;

        /// <summary>並べ替えの印を出す</summary>
        [DefaultValue(false)]
        public bool SortMarkEnabled { get; set; }

        /// <summary>ウィンドウ幅に合わせて伸ばす列（-1 はなし）</summary>
        [DefaultValue(-1)]
        public int ResizeColumnIndex
        {
            get { return m_ResizeColumnIndex; }
            set { m_ResizeColumnIndex = value; FitColumn(); }
        }

        private int m_ResizeColumnIndex = -1;

        /// <summary>列の幅をフォントの大きさに合わせる</summary>
        [DefaultValue(false)]
        public bool ColumnFontScaling { get; set; }

        /// <summary>チェックしたら選ぶ</summary>
        [DefaultValue(false)]
        public bool SelectOnCheck { get; set; }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            if (SelectOnCheck && e.Item != null)
            {
                // Selection mirrors the checked state both ways, so unchecking an item also
                // deselects it.
                e.Item.Selected = e.Item.Checked;
            }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            FitColumn();
        }

        private void FitColumn()
        {
            // An index of -1 or one past the last column leaves every width as it is.
            if (m_ResizeColumnIndex < 0 || m_ResizeColumnIndex >= Columns.Count)
            {
                return;
            }
            int others = 0;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (i != m_ResizeColumnIndex) others += Columns[i].Width;
            }
            // Example: client width 500 with other columns of 150 and 200 gives this column 150;
            // if the others total 490 it gets the 20-pixel floor instead of 10.
            Columns[m_ResizeColumnIndex].Width = System.Math.Max(20, ClientSize.Width - others);
        }

        /// <summary>フォーカスがないときの選択の背景色</summary>
        public Color DeactiveSelectionBackColor { get; set; }

        /// <summary>交互の行の背景色を使う</summary>
        [DefaultValue(false)]
        public bool UseAltBackColor { get; set; }

        [DefaultValue(false)]
        public bool UseBaseOwnerDraw { get; set; }

        /// <summary>列の見出しに並べ替えの印を付ける（column が -1 なら外す）</summary>
        public void SetMarking(int column, SortOrder order)
        {
            if (m_MarkedColumn >= 0 && m_MarkedColumn < Columns.Count)
            {
                Columns[m_MarkedColumn].Text = StripMark(Columns[m_MarkedColumn].Text);
            }
            // The column is remembered even when marks are off or the order is None, so the next
            // call still strips whatever it carries.
            m_MarkedColumn = column;
            if (SortMarkEnabled && column >= 0 && column < Columns.Count && order != SortOrder.None)
            {
                Columns[column].Text = StripMark(Columns[column].Text) + (order == SortOrder.Ascending ? " ▲" : " ▼");
            }
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Every item is drawn by the default renderer, even when owner drawing is turned on.
            e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        private static string StripMark(string text)
        {
            // Removes only a trailing space and arrow pair, so marking the same column twice never
            // stacks arrows.
            return text.EndsWith(" ▲") || text.EndsWith(" ▼") ? text.Substring(0, text.Length - 2) : text;
        }

        /// <summary>項目を加えたら交互の背景色を付け直す</summary>
        public void RefreshAltBackColor()
        {
            if (!UseAltBackColor)
            {
                return;
            }
            for (int i = 0; i < Items.Count; i++)
            {
                // Rows at odd indices (the second, fourth, …) get the shared alternate colour.
                // Even rows are reset to BackColor, so colours left from an earlier order are
                // overwritten.
                Items[i].BackColor = i % 2 == 1 ? DefaultLabelStyle.TableRowAltBackColor : BackColor;
            }
        }

    }
}

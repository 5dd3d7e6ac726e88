/*
 * Provides the cell factories, the tree selection and the column-resize handlers for the inquiry
 * table. When the user drags a column edge, AdjustColumnResize changes one cell in that column by
 * the same amount and moves the following cells on the same line. AdjustColumnResizeForFoot
 * changes the footer column by the same amount. Both handlers limit the new width to
 * MinColumnWidth and write the limited amount back into the event args, so the caller sees the
 * width that was actually applied.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 照会画面の表の列とセルの扱い（セルの作成、利用者が変えた列幅の調整、選んでいるツリーの項目）です。
    /// </summary>
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>表の最小の列幅（文字数）</summary>
        protected float MinColumnWidth
        {
            // The value is in text-width units, the same units as TextWidth, and both resize
            // handlers use it.
            get { return 5f; }
        }

        /// <summary>左のツリーで選んでいる項目（設定するとツリーで選び、AfterSelect が起きます）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNode TreeViewSelectedNode
        {
            // 左のツリーで選んでいる項目そのものです（選ぶと MainForm_TreeViewAfterSelect が呼ばれます）。
            get { return this.PelrinixInquiryTable.TreeView.SelectedNode; }
            // Setting the property changes the tree's SelectedNode, which raises the tree's
            // AfterSelect.
            set { this.PelrinixInquiryTable.TreeView.SelectedNode = value; }
        }

        /// <summary>参照（マスターの参照画面）を使う画面なら true</summary>
        [DefaultValue(false)]
        public bool ReferVisible { get; set; }

        /// <summary>文字を表示するセル（左寄せ）を作ります。</summary>
        protected TormetoCell CreateCellText(string name)
        {
            return this.CreateCellText(name, StringAlignment.Near);
        }

        /// <summary>数値を表示するセル（右寄せ）を作ります。</summary>
        protected TormetoCell CreateCellNumber(string name)
        {
            return this.CreateCellNumber(name, StringAlignment.Far);
        }

        /// <summary>固定の文字を表示するセル（見出し）を作ります。</summary>
        protected TormetoCell CreateCellFixText(string name, string text, StringAlignment alignment)
        {
            TormetoCell cell = this.CreateCellFixText(name, text);
            cell.CellStyle.Alignment = alignment;
            return cell;
        }

        /// <summary>
        /// 利用者が列幅を変えたとき、列の中のセル（e.TargetName、なければ最後のセル）の幅を同じだけ変え、
        /// 後ろのセルを詰め直します。最小の列幅より狭くはしません。
        /// </summary>
        protected virtual void AdjustColumnResize(TormetoColumn column, ColumnUserResizedEventArgs e)
        {
            if (column == null || column.Cells.Count == 0)
            {
                return;
            }
            // The cell named by e.TargetName is used; if the lookup gives null, the last cell of
            // the column is used instead.
            TormetoCell cell = column.Cells[e.TargetName] ?? column.Cells[column.Cells.Count - 1];
            int index = column.Cells.IndexOf(cell);
            // For example, a cell of width 8 with IncreasedWidth -6 would end at 2, which is below
            // 5, so IncreasedWidth becomes -(8-5) = -3 and the cell ends at exactly 5.
            if (cell.TextWidth + e.IncreasedWidth < this.MinColumnWidth)
            {
                e.IncreasedWidth = -1 * (cell.TextWidth - this.MinColumnWidth);
            }
            // The column and the chosen cell change by the same amount, so the column width stays
            // in step with the cell.
            column.TextWidth += e.IncreasedWidth;
            cell.TextWidth += e.IncreasedWidth;
            // x starts at the new right edge of the resized cell, and the cells after it are
            // placed from there.
            float x = cell.TextLocation.X + cell.TextWidth;
            for (int i = index + 1; i < column.Cells.Count; i++)
            {
                // Only cells on the same line (the same Y) as the resized cell are moved; cells on
                // other lines of a multi-line column stay where they are.
                if (column.Cells[i].TextLocation.Y != cell.TextLocation.Y)
                {
                    continue;
                }
                // For example, with the resized cell at X=0 and width 10, and following cells of
                // width 4 and 6, those cells move to X=10 and X=14.
                column.Cells[i].TextLocation = new PointF(x, column.Cells[i].TextLocation.Y);
                x += column.Cells[i].TextWidth;
            }
        }

        /// <summary>利用者が列幅を変えたとき、合計行の列の幅を同じだけ変えます（最小の列幅より狭くはしません）。</summary>
        protected virtual void AdjustColumnResizeForFoot(TormetoColumn column, ColumnUserResizedEventArgs e)
        {
            if (column == null)
            {
                return;
            }
            if (column.TextWidth + e.IncreasedWidth < this.MinColumnWidth)
            {
                // This is the same lower limit as for cells, applied here to the footer column's
                // own width.
                e.IncreasedWidth = -1 * (column.TextWidth - this.MinColumnWidth);
            }
            column.TextWidth += e.IncreasedWidth;
        }
    }
}

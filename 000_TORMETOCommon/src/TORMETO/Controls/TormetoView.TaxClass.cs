/*
 * Colors chosen cells of one row by building on that row's TormetoRow override: missing column and
 * cell entries are created, and the row is written back through Rows so the table repaints.
 */
using System.Drawing;

namespace TORMETO.Controls
{
    public partial class TormetoView
    {
        /// <summary>
        /// 行の指定したセル（列 columnNames のセル cellNames）の文字色を変えます。Color.Empty なら表の色に戻します。
        /// </summary>
        public void SetTaxClassCellColor(int rowIndex, string[] columnNames, string[] cellNames, Color foreColor)
        {
            if (rowIndex < 0)
            {
                return;
            }
            // Rows gives null for a row with no override, so a new one is started here; the
            // write-back at the end makes the Rows indexer pad its list up to rowIndex.
            TormetoRow row = this.Rows[rowIndex] ?? new TormetoRow();
            foreach (string columnName in columnNames)
            {
                TormetoRowColumn column = row.FindColumn(columnName);
                if (column == null)
                {
                    column = new TormetoRowColumn(columnName);
                    row.Columns.Add(column);
                }
                foreach (string cellName in cellNames)
                {
                    TormetoRowCell cell = column.FindCell(cellName);
                    if (cell == null)
                    {
                        cell = new TormetoRowCell(cellName);
                        column.Cells.Add(cell);
                    }
                    // Only a changed color replaces the style. The row-cell style comes first when
                    // PaintColumns picks a style, and its empty back color paints the control's
                    // BackColor instead of the column's.
                    if ((cell.Style == null ? Color.Empty : cell.Style.ForeColor) != foreColor)
                    {
                        cell.Style = foreColor.IsEmpty ? null : new TormetoColumnStyle(foreColor, Color.Empty);
                        this.Invalidate();
                    }
                }
            }
            this.Rows[rowIndex] = row;
        }
    }
}

/*
 * Holds display overrides for one row, plus a list of per-column overrides that each carry
 * per-cell overrides. The GetFinal methods find a column by name and a cell by name inside that
 * column, then combine the layers. Colours are merged row, then column, then cell onto a clone of
 * the given style, or onto a new style when it is null. Locking is true if the row or the cell is
 * locked, enabling needs both, and a cell's CellStyle replaces the given one.
 */
using System.Collections.Generic;

namespace TORMETO.Controls
{
    /// <summary>
    /// ある行の表示の上書き（色、列・セルごとの書式）
    /// </summary>
    public class TormetoRow
    {
        public TormetoRow()
        {
            Columns = new List<TormetoRowColumn>();
        }

        /// <summary>色（null は列のまま）</summary>
        public TormetoColumnStyle Style { get; set; }

        /// <summary>交互の行の色</summary>
        public TormetoColumnStyle AltStyle { get; set; }

        public List<TormetoRowColumn> Columns { get; private set; }

        /// <summary>行を入力させない</summary>
        public bool Locked { get; set; }

        /// <summary>行を無効にする</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>読み取り専用</summary>
        public bool ReadOnly { get; set; }

        /// <summary>取り消し線を引く</summary>
        public bool CancelLine { get; set; }

        /// <summary>列・セルの上書きを style に重ねた色</summary>
        public TormetoColumnStyle GetFinalStyle(TormetoColumnStyle style, string columnName)
        {
            return GetFinalStyle(style, columnName, null);
        }

        /// <summary>行・列・セルの上書きを style に重ねた色</summary>
        public TormetoColumnStyle GetFinalStyle(TormetoColumnStyle style, string columnName, string cellName)
        {
            // The merges below act on this result rather than on the style argument.
            TormetoColumnStyle result = style == null ? new TormetoColumnStyle() : style.Clone();
            result.Merge(Style);
            TormetoRowColumn column = FindColumn(columnName);
            if (column != null)
            {
                result.Merge(column.Style);
                // A null cellName skips the cell layer. A cell is searched only inside the matched
                // column, so a cell name without its column adds nothing.
                TormetoRowCell cell = cellName == null ? null : column.FindCell(cellName);
                if (cell != null)
                {
                    result.Merge(cell.Style);
                }
            }
            return result;
        }

        /// <summary>セルの罫線・文字の位置（上書きがなければ cellStyle）</summary>
        public TormetoCellStyle GetFinalCellStyle(TormetoCellStyle cellStyle, string columnName, string cellName)
        {
            TormetoRowColumn column = FindColumn(columnName);
            TormetoRowCell cell = column == null ? null : column.FindCell(cellName);
            // The cell's CellStyle replaces cellStyle whole instead of being merged. Because the
            // TormetoRowCell constructor gives every new cell a CellStyle, a found cell wins
            // unless its CellStyle was set to null.
            return cell != null && cell.CellStyle != null ? cell.CellStyle : cellStyle;
        }

        /// <summary>取り消し線を引くか</summary>
        public bool GetFinalCancelLine(string columnName, string cellName)
        {
            // Only the row flag counts; the column and cell names are not used.
            return CancelLine;
        }

        /// <summary>セルがロックされているか</summary>
        public bool GetFinalLocked(string columnName, string cellName)
        {
            TormetoRowColumn column = FindColumn(columnName);
            TormetoRowCell cell = column == null ? null : column.FindCell(cellName);
            // A lock on either the row or the cell locks the cell; the ReadOnly flags are not
            // consulted.
            return Locked || (cell != null && cell.Locked);
        }

        /// <summary>セルが有効か</summary>
        public bool GetFinalEnabled(string columnName, string cellName)
        {
            TormetoRowColumn column = FindColumn(columnName);
            TormetoRowCell cell = column == null ? null : column.FindCell(cellName);
            // A missing column or cell counts as enabled, so the row's Enabled flag decides.
            return Enabled && (cell == null || cell.Enabled);
        }

        public object Tag { get; set; }

        /// <summary>名前の列（なければ null）</summary>
        public TormetoRowColumn FindColumn(string name)
        {
            // List.Find returns the first column with that name, or null, so among duplicate names
            // only the first is found.
            return Columns.Find(c => c.Name == name);
        }

        /// <summary>名前のセル（なければ null）</summary>
        public TormetoRowCell FindCell(string name)
        {
            // Searches every column in list order and returns the first cell with that name,
            // whichever column holds it.
            foreach (TormetoRowColumn column in Columns)
            {
                TormetoRowCell cell = column.Cells.Find(c => c.Name == name);
                if (cell != null)
                {
                    return cell;
                }
            }
            return null;
        }
    }
}

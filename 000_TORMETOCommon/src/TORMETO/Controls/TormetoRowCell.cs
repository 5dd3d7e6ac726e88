/*
 * Override for one cell of a row column, found by Name; a null name becomes empty. Enabled starts
 * true. CellStyle starts as a new style, so TormetoRow.GetFinalCellStyle uses this cell's
 * CellStyle instead of the column default unless CellStyle is set to null.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// ある行のセルの表示の上書き（罫線・色・有効）
    /// </summary>
    public class TormetoRowCell
    {
        public TormetoRowCell(string name)
        {
            Name = name ?? string.Empty;
            // 呼び出し側は作ったセルの CellStyle にそのまま書き込む
            CellStyle = new TormetoCellStyle();
            Enabled = true;
        }

        public string Name { get; set; }

        /// <summary>罫線・文字の位置（null は列のセルのまま）</summary>
        public TormetoCellStyle CellStyle { get; set; }

        /// <summary>色（null は列のセルのまま）</summary>
        public TormetoColumnStyle Style { get; set; }

        public bool Enabled { get; set; }

        /// <summary>ロック（入力させない）</summary>
        public bool Locked { get; set; }

        /// <summary>読み取り専用</summary>
        public bool ReadOnly { get; set; }

        /// <summary>入力できる（null は列のセルのまま）</summary>
        public bool? EditMode { get; set; }
    }
}

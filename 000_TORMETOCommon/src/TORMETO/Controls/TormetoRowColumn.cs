/*
 * Override for one column of a row, found by Name, holding the column's colour override and its
 * cells. A null name becomes empty, and FindCell returns the first cell whose name matches, or
 * null.
 */
using System.Collections.Generic;

namespace TORMETO.Controls
{
    /// <summary>
    /// ある行の列の表示の上書き
    /// </summary>
    public class TormetoRowColumn
    {
        public TormetoRowColumn(string name)
        {
            Name = name ?? string.Empty;
            Cells = new List<TormetoRowCell>();
        }

        public string Name { get; set; }

        public List<TormetoRowCell> Cells { get; private set; }

        /// <summary>名前のセル（なければ null）</summary>
        public TormetoRowCell FindCell(string name)
        {
            return Cells.Find(c => c.Name == name);
        }

        /// <summary>色（null は列のまま）</summary>
        public TormetoColumnStyle Style { get; set; }
    }
}

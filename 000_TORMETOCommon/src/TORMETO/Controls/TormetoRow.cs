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

        public object Tag { get; set; }

        /// <summary>名前の列（なければ null）</summary>
        public TormetoRowColumn FindColumn(string name)
        {
            return Columns.Find(c => c.Name == name);
        }

        /// <summary>名前のセル（なければ null）</summary>
        public TormetoRowCell FindCell(string name)
        {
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

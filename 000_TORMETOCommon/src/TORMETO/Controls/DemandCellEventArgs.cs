using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// セルの値の要求のイベントデータ。ハンドラが NewValue に表示する値を入れる。
    /// </summary>
    public class DemandCellEventArgs : EventArgs
    {
        public DemandCellEventArgs(int rowIndex, int columnIndex, string name, TormetoRowCell rowCell)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            Name = name;
            RowCell = rowCell;
        }

        /// <summary>データ行</summary>
        public int RowIndex { get; private set; }

        /// <summary>列</summary>
        public int ColumnIndex { get; private set; }

        /// <summary>セル名</summary>
        public string Name { get; private set; }

        /// <summary>この行のセルの表示（スタイル・有効）</summary>
        public TormetoRowCell RowCell { get; set; }

        /// <summary>表示する値</summary>
        public object NewValue { get; set; }
    }
}

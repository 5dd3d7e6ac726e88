using System;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 入力行の出入りのイベントデータ
    /// </summary>
    public class InputRowEventArgs : EventArgs
    {
        public InputRowEventArgs(int rowIndex, TableRowState rowState, Keys keyData)
        {
            RowIndex = rowIndex;
            RowState = rowState;
            KeyData = keyData;
        }

        public int RowIndex { get; private set; }

        public TableRowState RowState { get; private set; }

        public Keys KeyData { get; private set; }

        /// <summary>取り消す（行を離れない）</summary>
        public bool Cancel { get; set; }
    }
}

/*
 * Event data carrying the index of the row an event concerns, fixed at construction.
 */
using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// 行のイベントデータ
    /// </summary>
    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(int rowIndex)
        {
            RowIndex = rowIndex;
        }

        public int RowIndex { get; private set; }
    }
}

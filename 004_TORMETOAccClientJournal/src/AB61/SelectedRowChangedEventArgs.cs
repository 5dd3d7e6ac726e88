/*
 * Event data reporting the newly selected row index together with the number of data rows, both
 * fixed at construction and read-only afterwards.
 */
using SystemBase = System;

using Client = TORMETO.Acc.Client.Journal;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>選択行が変更された際に発生するイベントの引数</summary>
    public class SelectedRowChangedEventArgs : SystemBase.EventArgs
    {
        /// <summary>選択行のインデックス値</summary>
        public int SelectedRowIndex { get; }
        /// <summary>データ行数</summary>
        public int DataRowCount { get; }
        /// <summary>コンストラクタ</summary>
        /// <param name="selectedRowIndex">選択行のインデックス値</param>
        /// <param name="dataRowCount">データ行数</param>
        public SelectedRowChangedEventArgs(int selectedRowIndex, int dataRowCount)
        {
            // Stored without validation; nothing here checks the index against the row count.
            this.SelectedRowIndex = selectedRowIndex;
            this.DataRowCount = dataRowCount;
        }
    }
}

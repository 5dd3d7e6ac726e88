namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// リストビュー表示のA270用Tag項目
    /// </summary>
    internal class JournalSearchResultInfo
    {
        /// <summary>
        /// 伝票ヘッダID
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// ソート用の項目
        /// </summary>
        public ListViewResultSortItem SortItem { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JournalSearchResultInfo(int id, ListViewResultSortItem sortItem)
        {
            // Id is the value the dialog returns as SelectedJournalHeaderId. SortItem supplies the
            // values the sorter compares for this row.
            Id = id;
            SortItem = sortItem;
        }
    }
}

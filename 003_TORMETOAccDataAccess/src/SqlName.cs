namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// SQL に書く名前です。
    /// </summary>
    internal static class SqlName
    {
        /// <summary>テーブル名です。</summary>
        internal static class Table
        {
            /// <summary>仕訳明細</summary>
            public const string JournalData = "JournalData";
            /// <summary>仕訳ヘッダー</summary>
            public const string JournalHeader = "JournalHeader";
            /// <summary>勘定科目</summary>
            public const string Kmk = "Kmk";
        }
    }
}

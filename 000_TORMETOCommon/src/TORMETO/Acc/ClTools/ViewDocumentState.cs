namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 集計・表示のドキュメント（IAccViewDocument）の状態です。
    /// </summary>
    public enum ViewDocumentState
    {
        /// <summary>表示していない（始めからにした）</summary>
        None,
        /// <summary>集計して表示用のデータを作っている</summary>
        CreateReport,
        /// <summary>表示用のデータができた</summary>
        Complete,
        /// <summary>集計を取り消した</summary>
        Canceled,
    }
}

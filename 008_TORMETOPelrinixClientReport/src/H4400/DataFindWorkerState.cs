namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// データ検索ワーカーの状態情報を管理します。
    /// </summary>
    internal class DataFindWorkerState
    {
        /// <summary>
        /// データが存在するかどうか。
        /// </summary>
        public bool IsExistData { get; set; }

        /// <summary>
        /// キャンセルフラグ。
        /// </summary>
        public bool Cancel { get; set; }
    }
}

namespace TORMETO.Pelrinix.Client.Report.H6200
{
    /// <summary>
    /// データファイル取得バックグラウンドタスクのワーカー状態
    /// </summary>
    class DataFindWorkerState
    {
        /// <summary>
        /// 明細データが存在するかどうかを取得・設定します。
        /// </summary>
        public bool IsExistData { get; set; }

        /// <summary>
        /// 処理がキャンセルされたかどうかを取得・設定します。
        /// </summary>
        public bool Cancel { get; set; }
    }
}

namespace TORMETO.Pelrinix.Client.Report.H2200
{
    /// <summary>
    /// データ取得処理のステータスです。
    /// </summary>
    internal class DataFindWorkerState
    {
        #region プロパティ

        /// <summary>
        /// データが存在するかどうかを取得または設定します。
        /// </summary>
        public bool IsExistData { get; set; }

        /// <summary>
        /// キャンセルされたかどうかを取得または設定します。
        /// </summary>
        public bool Cancel { get; set; }

        #endregion
    }
}

namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// 一覧の伝票の選択状況（出力するか）を格納するクラスです。
    /// </summary>
    class BEIsOutput
    {
        /// <summary>
        /// 伝票を出力するかどうかを取得／設定します。
        /// </summary>
        public bool IsOutput { get; set; }
    }
}

namespace TORMETO.Pelrinix.Client.Report.H7300
{
    /// <summary>
    /// 列幅を保持します。
    /// </summary>
    internal static class DefaultColumnWidth
    {
        #region 請求残高一覧表
        /// <summary>内消費税等 [24.7mm / 0.685(行長さに合わせる)]</summary>
        internal const int ZeiUchiwakeColumnWidth = 36;
        /// <summary>摘要名 [20.65mm / 0.685(行長さに合わせる)]</summary>
        internal const int TekiyoMeiColumWidth = 30;
        #endregion
    }
}

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>テーブルのカラム幅を表す変数</summary>
    static class DefaultColumnWidth
    {
        /// <summary> 伝票No、経過、工程、消費税列の幅</summary>
        internal const int ZeiUchiwakeColumnWidth = 36;

        /// <summary> 摘要列の幅</summary>
        internal const int TekiyoMeiColumWidth = 30;
    }
}

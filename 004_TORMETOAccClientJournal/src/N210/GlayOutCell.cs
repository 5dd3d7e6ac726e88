namespace TORMETO.Acc.Client.Journal.N210
{
    /// <summary>
    /// 配賦先の明細で灰色（入力不可）にし直すセルです。
    /// </summary>
    public enum GlayOutCell
    {
        /// <summary>伝票番号と比率の両方</summary>
        Both,

        /// <summary>伝票番号</summary>
        JournalNumber,

        /// <summary>比率</summary>
        Ratio,
    }
}

namespace TORMETO.Pelrinix.Client.Report.H7300
{
    /// <summary>
    /// 名称を保持します。
    /// </summary>
    internal static class DefineName
    {
        /// <summary>
        /// 消費税計10%
        /// </summary>
        internal const string SyohizeiName1 = "消費税等";

        /// <summary>
        /// 消費税調整額
        /// </summary>
        internal const string HoseiName = "消費税調整額";
    }
}

namespace TORMETO.Pelrinix.Client.Report.H7900
{
    /// <summary>
    /// 名称を保持します。
    /// </summary>
    internal static class DefineName
    {
        /// <summary>全社合計</summary>
        internal const string ZensyaGokei = "全社合計";
        /// <summary>部門ｸﾞﾙｰﾌﾟ</summary>
        internal const string BumonGroup = "部門ｸﾞﾙｰﾌﾟ";
        /// <summary>担当部門</summary>
        internal const string TantoBumon = "担当部門";
        /// <summary>主担当部門</summary>
        internal const string SyuTantoBumon = "主担当部門";
        /// <summary>売掛金</summary>
        internal const string Urikakekin = "売掛金";
        /// <summary>仮受金・前受金</summary>
        internal const string KariukekinMaeukekin = "仮受金・前受金";
    }
}

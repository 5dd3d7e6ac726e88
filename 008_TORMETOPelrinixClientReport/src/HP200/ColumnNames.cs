namespace TORMETO.Pelrinix.Client.Report.HP200
{
    /// <summary>
    /// 列の名称を保持します。
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>名寄先</summary>
        internal const string Kotei = "ColKotei";
        /// <summary>期間A売上</summary>
        internal const string Uriage = "ColUriage";
        /// <summary>構成比</summary>
        internal const string KoseiRitsu = "ColKoseiRitsuUriage";
        /// <summary>累計</summary>
        internal const string Ruikei = "ColKoseiRitsuUriageRuikei";


        /// <summary>期間Ａ</summary>
        internal const string Kikan1 = "ColKikanA";
        /// <summary>期間Ｂ</summary>
        internal const string Kikan2 = "ColKikanB";
    }
}

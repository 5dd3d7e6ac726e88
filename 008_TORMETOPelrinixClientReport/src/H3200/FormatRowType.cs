/*
 * The five row-type tag values, the same strings as H2400 and H3300; Nomal holds "Default".
 */
namespace TORMETO.Pelrinix.Client.Report.H3200
{
    /// <summary>
    /// 「行表現タイプ」のタイプ値を表現する文字列フィールド定義
    /// </summary>
    internal static class FormatRowType
    {
        public const string Nomal = "Default";
        public const string Key2Title = "Key2Title";
        public const string Key2Total = "Key2Total";
        public const string Key1Total = "Key1Total";
        public const string Total = "Total";
    }
}

/*
 * Cell names for S4C00. Each value equals its member name except Key2Mei, which is
 * "Key2MeiCell_KOTEI", the same literal used in several other report namespaces.
 */
namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    static class CellNames
    {
        public const string Key2Mei = "Key2MeiCell_KOTEI";
        // 順
        public const string Juni = "Juni";
        // 名称
        public const string Meisho = "Meisho";
        // 数量
        public const string Suryo = "Suryo";
        // 仕入
        public const string Shire = "Shire";
        // 構成率・仕入
        public const string KoseiRitsuShire = "KoseiRitsuShire";
        // 仕入累計
        public const string ShireRuikei = "ShireRuikei";
        // 構成率・仕入累計
        public const string KoseiRitsuShireRuikei = "KoseiRitsuShireRuikei";
    }
}

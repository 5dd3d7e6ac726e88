/*
 * Second-level total cell names: "KeiRow2" plus the member name, for example "KeiRow2ShireRuikei".
 * The members are those of KeiRow1CellNames, differing only in the digit.
 */
namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    /// <summary>計２行ではなく、計２挿入だけで表現される列も含む</summary>    
    static class KeiRow2CellNames
    {
        public const string Caption = "KeiRow2Caption";
        // 数量
        public const string Suryo = "KeiRow2Suryo";
        // 仕入
        public const string Shire = "KeiRow2Shire";
        // 構成率・仕入
        public const string KoseiRitsuShire = "KeiRow2KoseiRitsuShire";
        // 仕入累計
        public const string ShireRuikei = "KeiRow2ShireRuikei";
        // 構成率・仕入累計
        public const string KoseiRitsuShireRuikei = "KeiRow2KoseiRitsuShireRuikei";
    }
}

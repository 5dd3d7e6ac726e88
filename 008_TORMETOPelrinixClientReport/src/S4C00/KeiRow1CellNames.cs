/*
 * First-level total cell names: "KeiRow1" plus the member name, so Suryo gives "KeiRow1Suryo". The
 * prefix is spelled "Kei" here, where S4B00 uses "Key".
 */
namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    /// <summary>計１行ではなく、計１挿入だけで表現される列も含む</summary>  
    static class KeiRow1CellNames
    {
        public const string Caption = "KeiRow1Caption";
        // 数量
        public const string Suryo = "KeiRow1Suryo";
        // 仕入
        public const string Shire = "KeiRow1Shire";
        // 構成率・仕入
        public const string KoseiRitsuShire = "KeiRow1KoseiRitsuShire";
        // 仕入累計
        public const string ShireRuikei = "KeiRow1ShireRuikei";
        // 構成率・仕入累計
        public const string KoseiRitsuShireRuikei = "KeiRow1KoseiRitsuShireRuikei";
    }
}

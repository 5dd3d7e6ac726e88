/*
 * Column names for S4C00. The five value columns are "Col" plus the member name, while Kotei takes
 * the suffix form "KoteiColumn".
 */
namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    static class ColumnNames
    {
        public const string Kotei = "KoteiColumn";
        // 数量
        public const string Suryo = "ColSuryo";
        // 仕入
        public const string Shire = "ColShire";
        // 構成率・仕入
        public const string KoseiRitsuShire = "ColKoseiRitsuShire";
        // 仕入累計
        public const string ShireRuikei = "ColShireRuikei";
        // 構成率・仕入累計
        public const string KoseiRitsuShireRuikei = "ColKoseiRitsuShireRuikei";
    }
}

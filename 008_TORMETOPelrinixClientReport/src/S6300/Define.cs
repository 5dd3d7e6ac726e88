/*
 * Fixed Japanese labels and an Excel sheet name for S6300.
 */
namespace TORMETO.Pelrinix.Client.Report.S6300
{
    static class Define
    {
        public const string Kaikake = "買掛";
        public const string Mibarai = "未払";
        public const string Maebarai = "前払";
        public const string Gokei = "合計";

        public const string ExcelSheetName = @"支払明細表";
    }
}

namespace TORMETO.Pelrinix.Client.Report.S6300
{
    /// <summary>支払種別毎合計の種別名</summary>
    static class SyubetsuName
    {
        /// <summary>買掛･未払･前払>合計</summary>
        internal const string Gokei = @"合計";

        /// <summary>支払種別毎合計欄：月次結果Excel出力時の表題</summary>
        internal const string ExcelTitle = @"■種別毎合計額";
    }
}

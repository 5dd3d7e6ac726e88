namespace TORMETO.Pelrinix.Client.Report.S7500
{
    /// <summary>
    /// 定数定義クラス
    /// </summary>
    static class Define
    {
        /// <summary>
        /// 買掛金の明細表のシート名
        /// </summary>
        public const string ExcelSheetName_Kaikae = "買掛金の明細表";

        /// <summary>
        /// 未払金の明細表のシート名
        /// </summary>
        public const string ExcelSheetName_Mibarai = "未払金の明細表";

        /// <summary>
        /// 買掛金の明細表のプログラムID
        /// </summary>
        public const string ProgramID_Kaikake = "S750001";
    }
}

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;



namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    /// <summary>
    /// 行セル列の識別格納部
    /// </summary>
    static class Cell1Names
    {
        // 通常用セル
        /// <summary>
        /// セル識別名
        /// </summary>
        public const string CellString = "Cell1";
        /// <summary>
        /// Key2 resolves to "Cell1Key2"; changing the prefix changes every cell name built from it.
        /// </summary>
        internal const string Key2 = CellString + "Key2";

        // 動的生成用ヘルパ
        /// <summary>
        /// セル識別名を返す。
        /// </summary>
        /// <param name="retsuNo">列番号(1 or 2)</param>
        /// <returns>文字列</returns>
        internal static string GetDataName(int retsuNo)
        {
            // The prefix "Cell1" plus DataHelper's name for the column number, so Cell1 names stay
            // parallel to the column names of the same number.
            return CellString + DataHelper.GetDataName(retsuNo);
        }
    }
}

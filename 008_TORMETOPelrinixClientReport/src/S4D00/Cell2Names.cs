using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;



namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    /// <summary>
    /// 行セル列の識別格納部
    /// </summary>
    static class Cell2Names
    {
        // 通常用セル
        /// <summary>
        /// セル識別名
        /// </summary>
        public const string CellString = "Cell2";
        /// <summary>
        /// Key2 resolves to "Cell2Key2", the Cell2 counterpart of the Cell1 and Col key names.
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
            // The prefix "Cell2" plus DataHelper's name for the column number, in the same pattern
            // as the Col and Cell1 names.
            return CellString + DataHelper.GetDataName(retsuNo);
        }
    }
}

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;



namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    /// <summary>
    /// 行セル列の識別格納部
    /// </summary>
    static class ColumnNames
    {
        //// 通常用セル
        /// <summary>
        /// 列識別名
        /// </summary>
        public const string ColString = "Col";
        /// <summary>
        /// Key2 resolves to "ColKey2"; SetColumnDigits looks the Key2 column up by this name, so it
        /// must match the column name in the layout.
        /// </summary>
        internal const string Key2 = ColString + "Key2";

        //// 動的生成用ヘルパ
        /// <summary>
        /// 列識別名を返す。
        /// </summary>
        /// <param name="retsuNo">列番号(1 or 2)</param>
        /// <returns>文字列</returns>
        internal static string GetDataName(int retsuNo)
        {
            // The prefix "Col" plus DataHelper's name for the column number; the layout editor
            // addresses the amount columns by strings of the form "ColData1".
            return ColString + DataHelper.GetDataName(retsuNo);
        }
    }
}

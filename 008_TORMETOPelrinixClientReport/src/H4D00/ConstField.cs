/*
 * Three static classes build report field names by putting a fixed prefix ("Col", "Cell1" or
 * "Cell2") in front of the name that DataHelper.GetDataName returns for a column number. Each
 * class also holds a separate Key2 name used for output on the second line.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    #region 列名
    /// <summary>
    /// 列名が列の場合
    /// </summary>
    static class ColumnNames
    {
        #region フィールド名

        /// <summary>
        /// 列フィールド名
        /// </summary>
        public const string ColString = "Col";

        /// <summary>
        /// ２行目出力用
        /// </summary>
        internal const string Key2 = "ColKey2";


        #endregion

        /// <summary>
        /// 個別取得・必要に応じて個別実装に変更
        /// </summary>
        internal static string GetDataName(int retsuNo)
        {
            // This is plain concatenation, and retsuNo is passed through without a check. Its
            // valid range is whatever DataHelper.GetDataName accepts, and the returned name
            // differs from ColString only by that suffix.
            return ColString + DataHelper.GetDataName(retsuNo);
        }
    }

    /// <summary>
    /// Follows the same pattern as ColumnNames but uses the "Cell1" prefix. The three classes
    /// differ only in their constant values.
    /// </summary>
    static class Cell1Names
    {
        #region フィールド名

        /// <summary>
        /// 列フィールド名
        /// </summary>
        public const string CellString = "Cell1";

        /// <summary>
        /// ２行目出力用
        /// </summary>
        internal const string Key2 = "Cell1Key2";

        #endregion

        /// <summary>
        /// 個別取得・必要に応じて個別実装に変更
        /// </summary>
        internal static string GetDataName(int retsuNo)
        {
            return CellString + DataHelper.GetDataName(retsuNo);
        }
    }

    static class Cell2Names
    {
        #region フィールド名

        /// <summary>
        /// 列フィールド名
        /// </summary>
        public const string CellString = "Cell2";

        /// <summary>
        /// ２行目出力用
        /// </summary>
        internal const string Key2 = "Cell2Key2";

        #endregion

        /// <summary>
        /// 個別取得・必要に応じて個別実装に変更
        /// </summary>
        internal static string GetDataName(int retsuNo)
        {
            // Matches Cell1Names.GetDataName, so a column number gives parallel names such as
            // Col…, Cell1… and Cell2… with the same suffix.
            return CellString + DataHelper.GetDataName(retsuNo);
        }
    }
    #endregion
}

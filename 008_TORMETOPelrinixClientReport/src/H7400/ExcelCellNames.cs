/*
 * Holds one Excel cell name, DataKubun, whose string equals its identifier.
 */
namespace TORMETO.Pelrinix.Client.Report.H7400
{
    internal static class ExcelCellNames
    {
        #region 汎用
        /// <summary>データ区分</summary>
        public const string DataKubun = nameof(DataKubun);
        #endregion
    }
}

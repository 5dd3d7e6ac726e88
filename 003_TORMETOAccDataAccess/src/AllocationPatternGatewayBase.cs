using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// AllocationPatternGateway の列の一覧を TableGateway に渡します（AllocationPatternGateway.Columns は列名の定数です）。
    /// </summary>
    internal abstract class AllocationPatternGatewayBase : TableGateway
    {
        /// <summary>
        /// テーブルのカラム
        /// </summary>
        protected override string[] Columns
        {
            // Returns one shared static array, so every instance sees the same column list. Its
            // order matches the parameter order in Insert and Update.
            get { return AllocationPatternGateway.s_Columns; }
        }
    }
}

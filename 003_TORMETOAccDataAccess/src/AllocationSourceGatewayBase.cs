using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// AllocationSourceGateway の列の一覧を TableGateway に渡します（AllocationSourceGateway.Columns は列名の定数です）。
    /// </summary>
    internal abstract class AllocationSourceGatewayBase : TableGateway
    {
        /// <summary>
        /// テーブルのカラム
        /// </summary>
        protected override string[] Columns
        {
            get { return AllocationSourceGateway.s_Columns; }
        }
    }
}

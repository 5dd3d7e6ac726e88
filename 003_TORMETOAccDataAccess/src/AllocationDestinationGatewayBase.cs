using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// AllocationDestinationGateway の列の一覧を TableGateway に渡します（AllocationDestinationGateway.Columns は列名の定数です）。
    /// </summary>
    internal abstract class AllocationDestinationGatewayBase : TableGateway
    {
        /// <summary>
        /// カラム一覧
        /// </summary>
        protected override string[] Columns
        {
            get { return AllocationDestinationGateway.s_Columns;
            }
        }
    }
}

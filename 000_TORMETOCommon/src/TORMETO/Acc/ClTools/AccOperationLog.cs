/*
 * Writes one operation log entry through a newly created client proxy and returns the service
 * result for the caller to check.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の処理の操作ログを書きます。
    /// </summary>
    public static class AccOperationLog
    {
        /// <summary>利用者操作ログを１件書きます。</summary>
        public static BusinessEntityResult<BEOperationLog> Write(string callerId, BEOperationLog operationLog)
        {
            return CPOperationLogFactory.Create().Entry(callerId, operationLog);
        }
    }
}

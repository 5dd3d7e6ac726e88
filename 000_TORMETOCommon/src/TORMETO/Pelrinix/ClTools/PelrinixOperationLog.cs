/*
 * Writes one user operation log entry for report processing. It hands the caller ID and entry
 * straight to AccOperationLog, so report and accounting entries go to the same log.
 */
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票の処理の操作ログを書きます（会計の処理と同じ利用者操作ログです）。
    /// </summary>
    public static class PelrinixOperationLog
    {
        /// <summary>利用者操作ログを１件書きます。</summary>
        public static BusinessEntityResult<BEOperationLog> Write(string callerId, BEOperationLog operationLog)
        {
            return AccOperationLog.Write(callerId, operationLog);
        }
    }
}

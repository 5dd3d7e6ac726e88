/*
 * Writes a user operation log entry in process. Entry sets a business-process context for
 * callerId, passes the entry to a new BCOperationLog and returns the component's result unchanged.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.ClientProxy
{
    /// <summary>
    /// [利用者操作ログ] のクライアント プロキシを作成します。
    /// </summary>
    public class CPOperationLogFactory
    {
        public static CPOperationLog Create()
        {
            return new CPOperationLog();
        }
    }

    /// <summary>
    /// [利用者操作ログ] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPOperationLog
    {
        /// <summary>利用者操作ログを書き込みます。</summary>
        public virtual BusinessEntityResult<BEOperationLog> Entry(string callerId, BEOperationLog beOperationLog)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCOperationLog().Entry(beOperationLog);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Rethrowing the inner exception lets callers catch the component's real error
                // type.
                throw (ex.InnerException);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }
    }
}

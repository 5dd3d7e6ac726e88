/*
 * Releases an exclusive-record lock in process. Unlock sets a business-process context for
 * callerId, hands the record to a new BCExclusiveRecord and frees the context in finally,
 * unwrapping TargetInvocationException to its inner exception on the way.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.ClientProxy
{
    /// <summary>
    /// [排他制御] のクライアント プロキシを作成します。
    /// </summary>
    public class CPExclusiveRecordFactory
    {
        public static CPExclusiveRecord Create()
        {
            return new CPExclusiveRecord();
        }
    }

    /// <summary>
    /// [排他制御] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPExclusiveRecord
    {
        /// <summary>排他制御レコードのロックを解除します。</summary>
        public virtual BusinessResult Unlock(string callerId, BEExclusiveRecord beExclusiveRecord)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // The record passed in is forwarded as it is; the proxy neither checks nor alters
                // it.
                return new BCExclusiveRecord().Unlock(beExclusiveRecord);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw (ex.InnerException);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }
    }
}

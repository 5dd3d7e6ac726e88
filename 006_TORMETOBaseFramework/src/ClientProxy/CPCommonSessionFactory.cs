/*
 * Drives the session lifecycle through an in-process proxy: log on to the system area, select a
 * data area, and log off. Each method stands alone. It sets a business-process context for
 * callerId, calls a new BCCommonSession and frees the context in finally, so the proxy keeps no
 * session state between calls. The methods are virtual, so a subclass can replace any of them.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.ClientProxy
{
    /// <summary>
    /// [セッション] のクライアント プロキシを作成します。
    /// </summary>
    public class CPCommonSessionFactory
    {
        public static CPCommonSession Create()
        {
            return new CPCommonSession();
        }
    }

    /// <summary>
    /// [セッション] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPCommonSession
    {
        /// <summary>システム領域にログオンします。</summary>
        public virtual BICommonLogOnSystemResult LogOnSystem(string callerId, BECommonLogOnSystemCondition beCondition)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonSession().LogOnSystem(beCondition);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // The catch only changes which exception escapes; the finally block still frees
                // the context afterwards.
                throw (ex.InnerException);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        /// <summary>データ領域を選択します。</summary>
        public virtual BICommonLogOnDataAreaResult LogOnDataArea(string callerId, string dataArea)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonSession().LogOnDataArea(dataArea);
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

        /// <summary>システム領域からログオフします。</summary>
        public virtual BusinessResult LogOffSystem(string callerId)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // LogOffSystem takes no data argument; only callerId reaches it, through the
                // context set just above.
                return new BCCommonSession().LogOffSystem();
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

/*
 * Returns a new data-area proxy on each Create. Its Find sets a business-process context for
 * callerId, passes the condition unchanged to a new BCCommonDataArea, null included, and frees the
 * context in finally.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.ClientProxy
{
    /// <summary>
    /// [データ領域] のクライアント プロキシを作成します。
    /// </summary>
    public class CPCommonDataAreaFactory
    {
        public static CPCommonDataArea Create()
        {
            return new CPCommonDataArea();
        }
    }

    /// <summary>
    /// [データ領域] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPCommonDataArea
    {
        /// <summary>データ領域を検索します。条件が null のときはすべてです。</summary>
        public virtual BusinessEntityResult<List<BECommonDataArea>> Find(string callerId, BECommonDataAreaCondition beCondition)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonDataArea().Find(beCondition);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // A TargetInvocationException is replaced by its inner exception; other exceptions
                // pass through untouched.
                throw (ex.InnerException);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }
    }
}

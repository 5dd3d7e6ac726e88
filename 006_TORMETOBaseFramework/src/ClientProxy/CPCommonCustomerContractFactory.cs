/*
 * Gives callers an in-process proxy for customer-contract searches. The factory returns a new
 * proxy on each Create, and Find sets a business-process context from callerId, runs the business
 * component and frees the context afterwards.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.ClientProxy
{
    /// <summary>
    /// [お客様契約] のクライアント プロキシを作成します。
    /// </summary>
    public class CPCommonCustomerContractFactory
    {
        public static CPCommonCustomerContract Create()
        {
            return new CPCommonCustomerContract();
        }
    }

    /// <summary>
    /// [お客様契約] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPCommonCustomerContract
    {
        /// <summary>お客様契約を検索します。</summary>
        public virtual BusinessEntityResult<List<BECommonCustomerContract>> Find(string callerId, BECommonCustomerContractCondition beCondition)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonCustomerContract().Find(beCondition);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Unwraps a reflection-wrapped failure, so the caller sees the component's own
                // exception instead of the wrapper.
                throw (ex.InnerException);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }
    }
}

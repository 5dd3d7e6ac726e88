/*
 * Exposes output-design lookups in process: Find lists the design catalog entries that match a
 * condition, and GetDesign fetches one layout by name. Both wrap the business-component call the
 * same way: they set a business-process context for callerId, call a new BCCommonOutputDesign,
 * unwrap TargetInvocationException to its inner exception and free the context in finally.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.ClientProxy
{
    /// <summary>
    /// [出力デザイン] のクライアント プロキシを作成します。
    /// </summary>
    public class CPCommonOutputDesignFactory
    {
        public static CPCommonOutputDesign Create()
        {
            return new CPCommonOutputDesign();
        }
    }

    /// <summary>
    /// [出力デザイン] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPCommonOutputDesign
    {
        /// <summary>ログオン中のアプリケーションの出力デザインの目録を検索します。</summary>
        public virtual BusinessEntityResult<List<BECommonOutputDesignCatalog>> Find(string callerId, BECommonOutputDesignCondition condition)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // The component is created per call, so no state carries over from Find to
                // GetDesign.
                return new BCCommonOutputDesign().Find(condition);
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

        /// <summary>出力デザイン（レイアウト）を取得します。</summary>
        public virtual BusinessEntityResult<BECommonOutputDesign> GetDesign(string callerId, string name)
        {
            try
            {
                // The context is freed after each call, so every call sets it again and does not
                // depend on an earlier one.
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonOutputDesign().GetDesign(name);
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

/*
 * Adds the two-step data-area creation calls to the in-process proxy: Create returns the data area
 * still in its being-created state, and CompleteCreation, given that area's name, makes it usable.
 * Each call sets a business-process context for callerId, invokes a fresh BCCommonDataArea and
 * frees the context in finally.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.ClientProxy
{
    /// <summary>
    /// [データ領域] の作成（ランチャーのデータ領域の作成）。
    /// </summary>
    public partial class CPCommonDataArea
    {
        /// <summary>データ領域を作成します（作成中の状態）。</summary>
        public virtual BusinessEntityResult<BECommonDataArea> Create(string callerId, BECommonDataAreaSetup beSetup)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonDataArea().Create(beSetup);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw (ex.InnerException);
            }
            finally
            {
                // Runs on success and on any exception, so the context set for this call does not
                // outlive it.
                CallContextAccessor.FreeBPContext();
            }
        }

        /// <summary>データ領域の作成を完了し、使える状態にします。</summary>
        public virtual BusinessEntityResult<BECommonDataArea> CompleteCreation(string callerId, string dataArea)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonDataArea().CompleteCreation(dataArea);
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

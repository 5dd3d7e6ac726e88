/*
 * Provides an in-process proxy that fetches the permission entries of a program or function.
 * GetProgramPermissons sets a business-process context for callerId, asks a new
 * BCCommonProgramLevel for the list and frees the context whatever the outcome.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.ClientProxy
{
    /// <summary>
    /// [処理権限] のクライアント プロキシを作成します。
    /// </summary>
    public class CPCommonProgramLevelFactory
    {
        public static CPCommonProgramLevel Create()
        {
            return new CPCommonProgramLevel();
        }
    }

    /// <summary>
    /// [処理権限] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPCommonProgramLevel
    {
        /// <summary>処理または機能の処理権限を取得します。</summary>
        public virtual BusinessEntityResult<List<BECommonProgramLevelPerm>> GetProgramPermissons(string callerId, string programId)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonProgramLevel().GetProgramPermissons(programId);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw (ex.InnerException);
            }
            finally
            {
                // Freed in finally even when the catch block rethrows the inner exception.
                CallContextAccessor.FreeBPContext();
            }
        }
    }
}

/*
 * Proxies the first-run system setup in process. It checks whether the system area and the
 * application's system information exist, creates the system area, and initializes the
 * application's system information with its first administrator. Each method sets a
 * business-process context for callerId, calls a new BCCommonSystem and frees the context in
 * finally.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.ClientProxy
{
    /// <summary>
    /// [システム] のクライアント プロキシを作成します。
    /// </summary>
    public class CPCommonSystemFactory
    {
        public static CPCommonSystem Create()
        {
            return new CPCommonSystem();
        }
    }

    /// <summary>
    /// [システム] のビジネス コンポーネントをプロセス内で呼び出します（初回起動のシステム領域の準備）。
    /// </summary>
    public class CPCommonSystem
    {
        /// <summary>システム領域とアプリケーションのシステム情報の有無を調べます。</summary>
        public virtual BISystemStatusResult CheckSystemInitialStatus(string callerId, BECommonSystemStatus beStatus)
        {
            // Unlike the other proxies, no catch block unwraps TargetInvocationException here, so
            // any exception, wrapped or not, reaches the caller as thrown.
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonSystem().CheckSystemInitialStatus(beStatus);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        /// <summary>システム領域を作成します。</summary>
        public virtual BusinessResult CreateSystem(string callerId, BECommonSystemSetup beSetup)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonSystem().CreateSystem(beSetup);
            }
            finally
            {
                // The finally block alone makes sure the context is freed when the component
                // throws.
                CallContextAccessor.FreeBPContext();
            }
        }

        /// <summary>アプリケーションのシステム情報を初期化し、最初の管理者を登録します。</summary>
        public virtual BusinessResult InitializeAppSystem(string callerId, BECommonSystemInit beSystemInit)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCCommonSystem().InitializeAppSystem(beSystemInit);
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }
    }
}

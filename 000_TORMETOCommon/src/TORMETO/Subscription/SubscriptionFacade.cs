/*
 * Wraps a LicenseManagerServer for one application, identified by app id and alias, and forwards
 * the target, trial and license questions to it. IsLicenseManagerTarget is asked once at
 * construction and kept. IsTrial is asked of the server on every read. CanAppStart combines the
 * trial check and a license request for the current Windows user name.
 */
namespace TORMETO.Subscription
{
    /// <summary>
    /// サブスクリプション（ライセンス管理）の窓口です。ライセンス管理サーバーに問い合わせます。
    /// </summary>
    public class SubscriptionFacade
    {
        private readonly LicenseManagerServer m_Server;
        private readonly string m_AppId;
        private readonly string m_AppAlias;

        public SubscriptionFacade(LicenseManagerServer server, string appId, string appAlias)
        {
            m_Server = server;
            m_AppId = appId;
            m_AppAlias = appAlias;
            this.IsLicenseManagerTarget = server.IsLicenseManagerTarget(appId, appAlias);
        }

        /// <summary>製品情報で窓口を作ります。server が null なら既定のライセンス管理サーバーに問い合わせます。</summary>
        public SubscriptionFacade(SubscriptionProductInfo product, LicenseManagerServer server)
            : this(server ?? new LicenseManagerServer(), product.AppId, product.AppAlias)
        {
        }

        /// <summary>ライセンス管理サーバーとの接続を準備します。</summary>
        public void Initialize(bool interactive)
        {
            if (m_Server == null)
            {
                throw new SubscriptionException("ライセンス管理サーバーが指定されていません。");
            }
        }

        /// <summary>アプリケーションを開始できるとき true（ライセンスが割り当てられ、試用版でない）。</summary>
        public bool CanAppStart()
        {
            // Trial is checked first, and because && short-circuits, a trial product never
            // requests a license. A null license from the server refuses the start.
            return !this.IsTrial && AcquireLicense(System.Environment.UserName) != null;
        }

        /// <summary>ライセンス管理の対象製品のとき true</summary>
        public bool IsLicenseManagerTarget { get; }

        /// <summary>試用版のとき true</summary>
        public bool IsTrial
        {
            get { return m_Server.IsTrial(m_AppId, m_AppAlias); }
        }

        /// <summary>ユーザーのライセンスを取得します。割り当てられないときは null です。</summary>
        public LMLicense AcquireLicense(string userId)
        {
            return m_Server.AcquireLicense(m_AppId, m_AppAlias, userId);
        }
    }
}

// STAND-IN: identifies a product to the maker's licence-manager server (see LicenseManagerServer,
// which always refuses). Nothing here grants a licence.
namespace TORMETO.Subscription
{
    /// <summary>ライセンス管理サーバーに問い合わせる製品です。</summary>
    public class SubscriptionProductInfo
    {
        public SubscriptionProductInfo(string appId, string setupMode, string appAlias)
        {
            this.AppId = appId;
            this.SetupMode = setupMode;
            this.AppAlias = appAlias;
        }

        public string AppId { get; private set; }

        public string SetupMode { get; private set; }

        public string AppAlias { get; private set; }
    }
}

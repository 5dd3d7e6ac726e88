// STAND-IN: the subscription licence configuration that the maker's licence manager writes on a
// licensed machine. No such configuration ships or can be obtained here, so it always answers
// "unlicensed": every product is a licence-managed target with no licences and no setup mode.
// Nothing here grants a licence.
namespace TORMETO.Subscription
{
    /// <summary>サブスクリプションライセンスの設定の代役です。常に未ライセンスと答えます。</summary>
    public class TormetoLicenseConfig
    {
        private readonly string m_AppId;
        private readonly string m_SetupMode;

        public TormetoLicenseConfig(string appId, string setupMode)
        {
            m_AppId = appId;
            m_SetupMode = setupMode;
        }

        /// <summary>製品別名の製品情報（代役: ライセンス管理の対象で、ライセンスはない）。</summary>
        public ActivationProduct Load(string appAlias)
        {
            return new ActivationProduct(m_AppId, appAlias);
        }

        /// <summary>製品別名のセットアップモード（代役: 設定はないので false、edition はそのまま）。</summary>
        public bool TryGetSetupMode(string appAlias, ref string edition)
        {
            return false;
        }
    }
}

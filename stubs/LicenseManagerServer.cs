// STAND-IN: the licence-manager (subscription) server of the product's maker, which cannot be reached
// from this machine. It always refuses: every product is a licence-managed target, no licence is
// ever assigned, no customer licence key is accepted or parsed, no customer contract is found, and the
// application counts as a trial.
// Nothing here grants a licence.
namespace TORMETO.Subscription
{
    /// <summary>
    /// ライセンス管理サーバーの代役です。常に拒否します。
    /// </summary>
    public class LicenseManagerServer
    {
        /// <summary>ライセンス管理の対象製品か（代役: 常に対象）</summary>
        public bool IsLicenseManagerTarget(string appId, string appAlias)
        {
            return true;
        }

        /// <summary>試用版か（代役: 常に試用版）</summary>
        public bool IsTrial(string appId, string appAlias)
        {
            return true;
        }

        /// <summary>お客様契約のライセンス キーを検証します（代役: 常に拒否）</summary>
        public bool VerifyLicenseKey(string appId, string appAlias, string licenseKey)
        {
            return false;
        }

        /// <summary>ライセンスを割り当てます（代役: 常に拒否して null）</summary>
        public LMLicense AcquireLicense(string appId, string appAlias, string userId)
        {
            return null;
        }

        /// <summary>シリアル番号と電話番号でお客様契約を照会します（代役: 常に拒否して null）</summary>
        public TORMETO.BaseFramework.BECommonCustomerContract QueryCustomerContract(string serialNo, string tel)
        {
            return null;
        }

        /// <summary>ライセンス キーを解析します（代役: 常に拒否して null。キーは解読しません）</summary>
        public TORMETO.BaseFramework.BECommonCustomerContract ParseLicenseKey(string licenseKey)
        {
            return null;
        }
    }
}

// STAND-IN: a product entry of the maker's subscription licence configuration (see
// TormetoLicenseConfig). It is always a licence-managed target that holds no licence.
// Nothing here grants a licence.
using System.Collections.Generic;

namespace TORMETO.Subscription
{
    /// <summary>サブスクリプションライセンスの製品情報の代役です。ライセンスを持ちません。</summary>
    public class ActivationProduct
    {
        public ActivationProduct(string appId, string appAlias)
        {
            this.AppId = appId;
            this.AppAlias = appAlias;
        }

        public string AppId { get; private set; }

        public string AppAlias { get; private set; }

        /// <summary>製品のライセンス（代役: ライセンスはない）。</summary>
        public List<ActivationLicense> Licenses { get; } = new List<ActivationLicense>();

        /// <summary>セットアップモード（代役: 設定はないので null）。</summary>
        public string SetupMode
        {
            get { return null; }
        }

        /// <summary>ライセンス管理の対象か（代役: 常に対象）。</summary>
        public bool IsLicenseManagerTarget
        {
            get { return true; }
        }
    }
}

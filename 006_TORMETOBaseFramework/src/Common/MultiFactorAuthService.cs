/*
 * Chooses the second authentication factor; RSASecurID is another spelling of RsaSecurId.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 多要素認証のサービスです。
    /// </summary>
    public enum MultiFactorAuthService
    {
        None = 0,
        RsaSecurId = 1,
        RSASecurID = RsaSecurId,
        AuthenticatorApp = 2,
    }
}

namespace TORMETO.BaseFramework
{
    public partial interface IClientCallReceiver
    {
        /// <summary>ログオンしたときの認証の方式</summary>
        ApplicationCertifyType CertifyType { get; }
    }
}

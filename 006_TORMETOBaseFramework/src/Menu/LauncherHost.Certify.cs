/*
 * Exposes the certify type that the manager records at system logon.
 */
namespace TORMETO.BaseFramework.Menu
{
    public partial class LauncherHost
    {
        /// <summary>ログオンしたときの認証の方式</summary>
        public ApplicationCertifyType CertifyType
        {
            get { return this.Manager.LogOnCertifyType; }
        }
    }
}

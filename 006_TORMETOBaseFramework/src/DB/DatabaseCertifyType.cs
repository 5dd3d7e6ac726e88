/*
 * Names the two database authentication modes: database account login (0) and integrated Windows
 * login (1). Every other member is an alias of one of these two values.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データベースの認証方式です。
    /// </summary>
    public enum DatabaseCertifyType
    {
        DatabaseAccount = 0,
        Normal = DatabaseAccount,
        Native = DatabaseAccount,
        Integrated = 1,
        WindowsCertify = Integrated,
        /// <summary>自動構成（Windows 認証）。</summary>
        Automatic = Integrated,
        /// <summary>その他オプション（設定のログインとパスワードによるデータベース認証）。</summary>
        Other = DatabaseAccount,
    }
}

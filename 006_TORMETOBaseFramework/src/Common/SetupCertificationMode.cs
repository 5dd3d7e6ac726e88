/*
 * Database authentication modes for setup. Each paired name is an alias sharing one of the values
 * 0 to 2, and Custom is 3.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// セットアップ時のデータベース認証方式です。
    /// </summary>
    public enum SetupCertificationMode
    {
        Original = 0,
        /// <summary>その他オプション: 設定のログイン（セッションの認証情報のまま）。</summary>
        SqlServerOpCertification = Original,
        UserIdAndPassword = 1,
        /// <summary>推奨構成: 組み込みログイン。</summary>
        SqlServerCertification = UserIdAndPassword,
        WindowsNtAuthority = 2,
        WindowsCertification = WindowsNtAuthority,
        Custom = 3,
    }
}

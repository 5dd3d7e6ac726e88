namespace TORMETO.BaseFramework
{
    /// <summary>
    /// セットアップ時のデータベース認証方式です。
    /// </summary>
    public enum SetupCertificationMode
    {
        UserIdAndPassword = 0,
        SqlServerCertification = UserIdAndPassword,
        Original = UserIdAndPassword,
        WindowsNtAuthority = 1,
        WindowsCertification = WindowsNtAuthority,
        SqlServerOpCertification = 2,
        Custom = 3,
    }
}

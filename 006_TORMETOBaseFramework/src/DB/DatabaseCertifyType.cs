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
        Automatic = 2,
        Other = 3,
    }
}

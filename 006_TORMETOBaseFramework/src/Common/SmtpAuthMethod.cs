namespace TORMETO.BaseFramework
{
    /// <summary>
    /// SMTP 認証の方式です。
    /// </summary>
    public enum SmtpAuthMethod
    {
        Plain = 0,
        Login = 1,
        CramMd5 = 2,
    }
}

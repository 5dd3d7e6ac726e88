namespace TORMETO.BaseFramework
{
    /// <summary>
    /// SMTP 認証の有無です。
    /// </summary>
    public enum SmtpAuthMode
    {
        None = 0,
        Auth = 1,
    }
}

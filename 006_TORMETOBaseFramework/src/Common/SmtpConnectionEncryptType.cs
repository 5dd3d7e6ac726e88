namespace TORMETO.BaseFramework
{
    /// <summary>
    /// SMTP 接続の暗号化方式です。
    /// </summary>
    public enum SmtpConnectionEncryptType
    {
        None = 0,
        Ssl = 1,
        StartTls = 2,
    }
}

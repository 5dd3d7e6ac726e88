/*
 * Passwordless usage setting. Disabled shares the value 0 with NotUse.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// パスワードレス認証の利用区分です。
    /// </summary>
    public enum PasswordlessUse
    {
        NotUse = 0,
        Disabled = NotUse,
        Use = 1,
    }
}

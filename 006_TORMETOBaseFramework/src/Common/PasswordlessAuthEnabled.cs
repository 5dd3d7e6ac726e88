/*
 * Whether passwordless authentication is available. Unavailable is an alias of NotUse (0).
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// パスワードレス認証の利用可否です。
    /// </summary>
    public enum PasswordlessAuthEnabled
    {
        NotUse = 0,
        Unavailable = NotUse,
        Use = 1,
    }
}

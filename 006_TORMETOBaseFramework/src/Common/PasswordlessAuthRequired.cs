/*
 * Whether passwordless authentication is required. The values are 0 and 1.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// パスワードレス認証の必須設定です。
    /// </summary>
    public enum PasswordlessAuthRequired
    {
        NotRequired = 0,
        Required = 1,
    }
}

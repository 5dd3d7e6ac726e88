/*
 * Whether a one-time password is required: NotRequired 0, Required 1.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ワンタイムパスワードの必須設定です。
    /// </summary>
    public enum OneTimePasswordRequired
    {
        NotRequired = 0,
        Required = 1,
    }
}

/*
 * Whether one-time passwords are used; None and Disabled alias NotUse.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ワンタイムパスワードの利用区分です。
    /// </summary>
    public enum OnetimePasswordUse
    {
        NotUse = 0,
        None = NotUse,
        Disabled = NotUse,
        Use = 1,
    }
}

/*
 * Whether the mail service is used: NotUse 0, Use 1.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// メールサービスの利用状態です。
    /// </summary>
    public enum MailServiceUseStatus
    {
        NotUse = 0,
        Use = 1,
    }
}

/*
 * Recipients notified at the log limit: nobody, administrator, or everyone.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 操作ログ上限の通知先です。
    /// </summary>
    public enum OperationLogNoticeTarget
    {
        None = 0,
        SystemAdmin = 1,
        AllUsers = 2,
    }
}

/*
 * Severity of an operation-log entry; every alias collapses onto one of five values, Normal 0
 * through System 4, so aliases compare equal.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 操作ログの重要度です。
    /// </summary>
    public enum OperationLogLevel
    {
        Normal = 0,
        Standard = Normal,
        Message = Normal,
        Msg = Normal,
        Information = Normal,
        Info = Normal,
        Important = 1,
        IMPORTANT = Important,
        Warning = 2,
        Warn = Warning,
        Error = 3,
        System = 4,
    }
}

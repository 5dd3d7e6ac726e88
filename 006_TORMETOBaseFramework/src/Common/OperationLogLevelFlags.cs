/*
 * Severities combined as bits; All is Info, Warning and Error together, 0x7.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 操作ログの重要度の組み合わせです。
    /// </summary>
    [Flags]
    public enum OperationLogLevelFlags
    {
        None = 0,
        Info = 0x1,
        Warning = 0x2,
        Error = 0x4,
        All = Info | Warning | Error,
    }
}

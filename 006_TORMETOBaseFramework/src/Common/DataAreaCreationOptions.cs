/*
 * Bit flags: WithRegistration and WithUpdating can be combined as 3.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 既存データベースからデータ領域を作り直すときの追加処理です。
    /// </summary>
    [Flags]
    public enum DataAreaCreationOptions
    {
        None = 0,
        WithRegistration = 1,
        WithUpdating = 2,
    }
}

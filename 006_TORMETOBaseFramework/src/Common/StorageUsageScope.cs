/*
 * Storage usage scope: System (0) or DataArea (1).
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ストレージ使用量の範囲です。
    /// </summary>
    public enum StorageUsageScope
    {
        System = 0,
        DataArea = 1,
    }
}

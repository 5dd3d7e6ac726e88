/*
 * Lock scopes numbered 0 to 2, with NoLock as the default value.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データ領域ロックの範囲です。
    /// </summary>
    public enum DataAreaLockMode
    {
        NoLock = 0,
        SoleArea = 1,
        AllArea = 2,
    }
}

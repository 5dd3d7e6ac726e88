/*
 * Program lock method, from NoLock (0) through FromTo (1) to All (2).
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プログラムロックの方式です。
    /// </summary>
    public enum ProgramLockMode
    {
        NoLock = 0,
        FromTo = 1,
        All = 2,
    }
}

/*
 * Use and Daily are aliases of Valid (1); a field that is never set reads None.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// アカウントの使用区分です。
    /// </summary>
    public enum AccountUse
    {
        None = 0,
        Valid = 1,
        Use = Valid,
        Daily = Valid,
        Invalid = 2,
        Deleted = 3,
    }
}

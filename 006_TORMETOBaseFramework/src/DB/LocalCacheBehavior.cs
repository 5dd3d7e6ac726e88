/*
 * Selects how the local cache is handled, with four values from 0 to 3. NoUseCache and EnableCache
 * are aliases.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ローカルキャッシュの動作です。
    /// </summary>
    public enum LocalCacheBehavior
    {
        None = 0,
        NoUseCache = None,
        ReuseCache = 1,
        EnableCache = ReuseCache,
        CreateNewDb = 2,
        KeepAlive = 3,
    }
}

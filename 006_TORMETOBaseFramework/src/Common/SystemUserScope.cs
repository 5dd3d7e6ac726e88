/*
 * Two scopes: Global is 0, the default value, and Application is 1.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// システムユーザーの適用範囲です。
    /// </summary>
    public enum SystemUserScope
    {
        Global = 0,
        Application = 1,
    }
}

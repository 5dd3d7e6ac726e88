/*
 * Three setting scopes, numbered 0 to 2: System, Area and User.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// アプリケーション設定の範囲です。
    /// </summary>
    public enum ConfigurationScope
    {
        System = 0,
        Area = 1,
        User = 2,
    }
}

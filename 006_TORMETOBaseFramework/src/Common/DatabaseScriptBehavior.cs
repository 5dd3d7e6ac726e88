/*
 * Script run conditions numbered 0 to 4, with NOTHING (0) as the default.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データベーススクリプトの実行条件です。
    /// </summary>
    public enum DatabaseScriptBehavior
    {
        NOTHING = 0,
        IFEXISTS = 1,
        DEPENDS = 2,
        DATAEXISTS = 3,
        DEPENDS_AND_DATAEXISTS = 4,
    }
}

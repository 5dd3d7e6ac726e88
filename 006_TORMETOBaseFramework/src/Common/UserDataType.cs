/*
 * Categories that data-usage totals are grouped by; Unknown and SystemArea are aliases with the
 * same values as Unspecified and System.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 利用データ量の集計対象です。
    /// </summary>
    public enum UserDataType
    {
        Unspecified = 0,
        Unknown = Unspecified,
        Root = 1,
        System = 2,
        SystemArea = System,
        CommonDatabase = 3,
        AppSystemConfiguration = 4,
        User = 5,
    }
}

/*
 * Fields that are never set default to None (0); SystemAdmin is the only other value.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 領域ユーザーの作成制限です。
    /// </summary>
    public enum AreaUserCreateLimit
    {
        None = 0,
        SystemAdmin = 1,
    }
}

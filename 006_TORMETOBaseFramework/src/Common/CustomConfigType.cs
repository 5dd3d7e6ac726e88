/*
 * Four kinds of custom configuration, numbered 0 to 3 in declaration order.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// カスタム設定の種類です。
    /// </summary>
    public enum CustomConfigType
    {
        MenuConfig = 0,
        PermConfig = 1,
        LockConfig = 2,
        AddinConfig = 3,
    }
}

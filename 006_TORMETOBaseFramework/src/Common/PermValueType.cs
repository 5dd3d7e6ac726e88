/*
 * Permission value. Allowed is 0 and Denied is 1.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 権限の値です。
    /// </summary>
    public enum PermValueType
    {
        Allowed = 0,
        Denied = 1,
    }
}

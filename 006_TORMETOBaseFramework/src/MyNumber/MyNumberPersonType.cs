/*
 * Numbers the three kinds of person a MyNumber record can belong to.
 */
namespace TORMETO.BaseFramework.MyNumber
{
    /// <summary>
    /// マイナンバーの対象者区分です。
    /// </summary>
    public enum MyNumberPersonType
    {
        Employee = 0,
        Family = 1,
        Payee = 2,
    }
}

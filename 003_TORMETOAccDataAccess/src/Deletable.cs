/*
 * Stored values of the Deletable column: No is 0 and Yes is 1, as short.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>削除可否（Deletable 列の値）</summary>
    internal enum Deletable : short
    {
        No = 0,
        Yes = 1,
    }
}

/*
 * Stored values of the ShikinFundMode column: No is 0 and Yes is 1, as short.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>資金繰り対象区分（ShikinFundMode 列の値）</summary>
    internal enum ShikinFundMode : short
    {
        No = 0,
        Yes = 1,
    }
}

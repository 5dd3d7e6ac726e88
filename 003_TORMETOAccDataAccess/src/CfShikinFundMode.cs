/*
 * Names the short values 0 and 1 of column CfShikinFundMode.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>キャッシュフロー資金対象区分（CfShikinFundMode 列の値）</summary>
    internal enum CfShikinFundMode : short
    {
        No = 0,
        Yes = 1,
    }
}

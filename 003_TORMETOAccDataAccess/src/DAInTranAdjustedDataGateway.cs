/*
 * Provides a single string constant naming the table, visible only within this assembly.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 内部取引調整データのテーブル名です。
    /// </summary>
    internal static class DAInTranAdjustedDataGateway
    {
        public const string InTranAdjustedDataTableName = "InTranAdjustedData";
    }
}

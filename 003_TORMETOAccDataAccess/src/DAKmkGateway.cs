/*
 * Exposes a single constant holding a database table name, visible only within this assembly.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 科目のテーブル名です。
    /// </summary>
    internal static class DAKmkGateway
    {
        public const string KmkTableName = "Kmk";
    }
}

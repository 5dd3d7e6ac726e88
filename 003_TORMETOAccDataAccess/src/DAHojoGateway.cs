/*
 * Keeps the Hojo table name in one constant for data access code.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 補助のテーブル名です。
    /// </summary>
    internal static class DAHojoGateway
    {
        public const string HojoTableName = "Hojo";
    }
}

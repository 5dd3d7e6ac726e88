/*
 * Gathers the InTranAdjustedData table name and its column names as string constants, so code can
 * refer to them without repeating literals.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>InTranAdjustedData テーブルの名前と列名です。</summary>
    internal static class DAInTranAdjustedDataColumn
    {
        public const string TableName = "InTranAdjustedData";
        /// <summary>
        /// Each column constant's text equals its member name, so renaming a member in code does
        /// not rename the column in the database.
        /// </summary>
        public const string Id = "Id";
        public const string Kind = "Kind";
        public const string Type = "Type";
        public const string InZanYear = "InZanYear";
        public const string Month = "Month";
        public const string JournalClass = "JournalClass";
        public const string MonthClass = "MonthClass";
        public const string MgrId = "MgrId";
        public const string BuId = "BuId";
        public const string KmkId = "KmkId";
        /// <summary>
        /// Names only the column; the Hojo table's name is DAHojoGateway.HojoTableName.
        /// </summary>
        public const string HojoId = "HojoId";
        public const string ShoId = "ShoId";
        public const string DrMoney = "DrMoney";
        public const string CrMoney = "CrMoney";
        public const string UpdateTime = "UpdateTime";
    }
}

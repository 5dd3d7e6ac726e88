/*
 * Table name constants; being const, their values are compiled into each code site that uses them.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>過年度残高の集計で名前を組み立てるテーブル名です。</summary>
    internal static class ACCConstants
    {
        public const string DBINFO_KMK_TABLENAME = "Kmk";
        public const string DBINFO_HOJO_TABLENAME = "Hojo";
        public const string DBINFO_PASTZAN_TABLENAME = "PastZan";
    }
}

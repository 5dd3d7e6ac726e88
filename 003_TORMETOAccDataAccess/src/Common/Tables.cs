namespace TORMETO.Acc.DataAccess.Common
{
    /// <summary>
    /// データ領域のテーブル名です。
    /// </summary>
    internal static class Tables
    {
        /// <summary>科目</summary>
        public const string Kmk = "Kmk";

        /// <summary>科目メモ</summary>
        public const string KmkMemo = "KmkMemo";
    }
}

/*
 * Holds one column's definition in the form FlushSchema writes and ReadSchema reads back. Two
 * helpers classify DataType: IsStringType covers the four string DbTypes, and IsFixedLength covers
 * every type that is neither a string nor Binary.
 */
using System;
using System.Data;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>バックアップファイルに記録するテーブルの列の定義です。</summary>
    [Serializable]
    public class DbTableColumn
    {
        public string Name { get; set; }

        public DbType DataType { get; set; }

        /// <summary>長さ。0 は最大長（長さの指定なし）。</summary>
        public int Length { get; set; }

        public bool Nullable { get; set; }

        /// <summary>照合順序（SQL Server）。なければ空文字列。</summary>
        public string Collation { get; set; }

        /// <summary>文字列の列なら true。</summary>
        public bool IsStringType()
        {
            switch (this.DataType)
            {
                case DbType.String:
                case DbType.StringFixedLength:
                case DbType.AnsiString:
                case DbType.AnsiStringFixedLength:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>長さの指定を持たない型（数値・日付・真偽値など）なら true。</summary>
        public bool IsFixedLength()
        {
            // For example, Int32, DateTime and Guid give true, while String and Binary give false.
            return !IsStringType() && this.DataType != DbType.Binary;
        }
    }
}

/*
 * Describes a key by comma-joined strings of column names, built up with AddColumnName and
 * AddReferenceColumnName. Static helpers quote identifiers for SQL: EscapeName quotes one name,
 * and TranslateColumnNames applies it to each name in a list while keeping sort words.
 */
using System;
using System.Linq;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// テーブルのキー（主キー・一意キー・索引）の名前と列です。識別子の引用も行います。
    /// </summary>
    [Serializable]
    public class DbTableKey
    {
        public DbTableKey()
        {
        }

        public DbTableKey(string keyName)
        {
            this.KeyName = keyName;
        }

        /// <summary>キー（制約・インデックス）の名前。</summary>
        public string KeyName { get; set; }

        /// <summary>カンマ区切りの列名（キーの順）。</summary>
        public string ColumnNames { get; set; }

        /// <summary>外部キーが参照するテーブル。</summary>
        public string ReferenceTableName { get; set; }

        /// <summary>外部キーが参照する列名（カンマ区切り）。</summary>
        public string ReferenceColumnNames { get; set; }

        /// <summary>列名を末尾に加えます。</summary>
        public void AddColumnName(string columnName)
        {
            // Example: starting empty, adding "A" and then "B" gives "A,B"; no spaces are added.
            this.ColumnNames = string.IsNullOrEmpty(this.ColumnNames) ? columnName : this.ColumnNames + "," + columnName;
        }

        /// <summary>参照する列名を末尾に加えます。</summary>
        public void AddReferenceColumnName(string columnName)
        {
            this.ReferenceColumnNames = string.IsNullOrEmpty(this.ReferenceColumnNames) ? columnName : this.ReferenceColumnNames + "," + columnName;
        }

        /// <summary>
        /// 識別子を <paramref name="open"/>・<paramref name="close"/> で囲みます（中の <paramref name="close"/> は二重にします）。
        /// <paramref name="toLower"/> が true なら小文字にします（PostgreSQL は引用しない識別子を小文字で扱うため）。
        /// </summary>
        public static string EscapeName(string name, string open, string close, bool toLower)
        {
            // Null is treated as empty and yields just open followed by close. Surrounding spaces
            // are trimmed first.
            string text = (name ?? string.Empty).Trim();
            if (toLower)
            {
                text = text.ToLowerInvariant();
            }
            // Example with "[" and "]": "a]b" becomes "[a]]b]". Open characters inside the name
            // are left alone.
            return open + text.Replace(close, close + close) + close;
        }

        /// <summary>
        /// "列1, 列2 DESC" の形の列の並びの各列名を <see cref="EscapeName"/> で引用します。ASC・DESC はそのまま残します。
        /// </summary>
        public static string TranslateColumnNames(string columnNames, string open, string close, bool toLower)
        {
            if (string.IsNullOrEmpty(columnNames))
            {
                // Null and empty input are returned as they are.
                return columnNames;
            }
            return string.Join(", ", columnNames.Split(',').Select(part =>
            {
                // Example with "[" and "]": "Name, Id DESC" gives "[Name], [Id] DESC". An empty
                // entry stays empty, so "a,,b" gives "[a], , [b]".
                string[] words = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    return string.Empty;
                }
                string column = EscapeName(words[0], open, close, toLower);
                // Only the first word is quoted, and the later words are joined back with single
                // spaces.
                return words.Length == 1 ? column : column + " " + string.Join(" ", words.Skip(1));
            }));
        }
    }
}

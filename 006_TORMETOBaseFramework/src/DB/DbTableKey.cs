using System;
using System.Linq;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// テーブルのキー（主キー・一意キー・索引）の名前と列です。識別子の引用も行います。
    /// </summary>
    public class DbTableKey
    {
        /// <summary>
        /// 識別子を <paramref name="open"/>・<paramref name="close"/> で囲みます（中の <paramref name="close"/> は二重にします）。
        /// <paramref name="toLower"/> が true なら小文字にします（PostgreSQL は引用しない識別子を小文字で扱うため）。
        /// </summary>
        public static string EscapeName(string name, string open, string close, bool toLower)
        {
            string text = (name ?? string.Empty).Trim();
            if (toLower)
            {
                text = text.ToLowerInvariant();
            }
            return open + text.Replace(close, close + close) + close;
        }

        /// <summary>
        /// "列1, 列2 DESC" の形の列の並びの各列名を <see cref="EscapeName"/> で引用します。ASC・DESC はそのまま残します。
        /// </summary>
        public static string TranslateColumnNames(string columnNames, string open, string close, bool toLower)
        {
            if (string.IsNullOrEmpty(columnNames))
            {
                return columnNames;
            }
            return string.Join(", ", columnNames.Split(',').Select(part =>
            {
                string[] words = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    return string.Empty;
                }
                string column = EscapeName(words[0], open, close, toLower);
                return words.Length == 1 ? column : column + " " + string.Join(" ", words.Skip(1));
            }));
        }
    }
}

/*
 * Compares slices of two strings under a collation: the private Substring clamps each slice to the
 * chars that exist, and the pair goes to Compare(string, string, DatabaseCollationType).
 * LogicalContains takes the first length chars of text and tests each window of the same length in
 * value with that slice compare.
 */
using System;

namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>
        /// 照合順序に従って、2つの文字列の部分文字列 (<paramref name="indexA"/>, <paramref name="indexB"/> から
        /// <paramref name="length"/> 文字まで) を比較します。
        /// </summary>
        public static int Compare(string strA, int indexA, string strB, int indexB, int length, DatabaseCollationType collation)
        {
            string a = Substring(strA, indexA, length);
            string b = Substring(strB, indexB, length);
            return Compare(a, b, collation);
        }

        /// <summary>
        /// 照合順序に従って、<paramref name="value"/> が <paramref name="text"/> の先頭
        /// <paramref name="length"/> 文字をどこかに含むかどうかを返します。
        /// </summary>
        public static bool LogicalContains(string value, string text, int length, DatabaseCollationType collation)
        {
            if (value == null || text == null)
            {
                return false;
            }
            string part = Substring(text, 0, length);
            // An empty search part, which comes from length 0 or from empty text, counts as found.
            if (part.Length == 0)
            {
                return true;
            }
            // For example, with value "ABCD", text "cdx", length 2 and JapaneseDictionary, part
            // "cd" is tried against "AB", "BC" and "CD", and it matches "CD" because case is
            // ignored.
            for (int i = 0; i + part.Length <= value.Length; i++)
            {
                if (Compare(value, i, part, 0, part.Length, collation) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        private static string Substring(string s, int index, int length)
        {
            if (s == null || index >= s.Length)
            {
                return string.Empty;
            }
            return s.Substring(index, Math.Min(length, s.Length - index));
        }
    }
}

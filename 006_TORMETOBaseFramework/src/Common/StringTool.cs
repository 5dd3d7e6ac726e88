using System.Globalization;
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 文字列の比較を提供します。
    /// </summary>
    public static partial class StringTool
    {
        /// <summary>照合順序に従って2つの文字列を比較します。</summary>
        public static int Compare(string x, string y, DatabaseCollationType collation)
        {
            if (collation == DatabaseCollationType.Binary)
            {
                return string.CompareOrdinal(x, y);
            }
            return s_JapaneseCompareInfo.Compare(x, y, JapaneseDictionaryOptions);
        }

        /// <summary>照合順序に従って2つの文字列が等しいかどうかを返します。</summary>
        public static bool Equals(string x, string y, DatabaseCollationType collation)
        {
            return Compare(x, y, collation) == 0;
        }


        /// <summary>
        /// 全角を2、半角を1と数えた位置 start から長さ length の部分文字列を返します。
        /// 全角文字の途中で切れるときは、その文字を含めません。
        /// </summary>
        public static string GetSubString(string text, int start, int length)
        {
            if (string.IsNullOrEmpty(text) || length <= 0)
            {
                return string.Empty;
            }
            var builder = new StringBuilder();
            int position = 0;
            foreach (char c in text)
            {
                int charLength = CharLength(c);
                if (position >= start && position + charLength <= start + length)
                {
                    builder.Append(c);
                }
                position += charLength;
                if (position >= start + length)
                {
                    break;
                }
            }
            return builder.ToString();
        }

    }
}

using System;
using System.Globalization;

namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>照合順序に従って、文字列が指定の文字列で終わるかどうかを返します。</summary>
        public static bool EndsWith(string text, string value, DatabaseCollationType collation)
        {
            if (text == null || value == null)
            {
                return false;
            }
            if (collation == DatabaseCollationType.Binary)
            {
                return text.EndsWith(value, StringComparison.Ordinal);
            }
            return s_JapaneseCompareInfo.IsSuffix(text, value, JapaneseDictionaryOptions);
        }

        /// <summary>文字列の左を半角空白で埋めて <paramref name="totalWidth"/> 文字にします。</summary>
        public static string PadLeftSpace(this string text, int totalWidth)
        {
            return PadLeft(text, totalWidth, ' ');
        }
    }
}

/*
 * Makes file names and Excel sheet names usable by replacing each forbidden character with a
 * full-width underscore, through one shared loop.
 */
using System.IO;
using System.Text;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClTool
    {
        /// <summary>Excel のシート名に使えない文字</summary>
        private static readonly char[] InvalidSheetNameChars = { ':', '\\', '/', '?', '*', '[', ']' };

        /// <summary>ファイル名に使えない文字を全角の「＿」に置き換えます。</summary>
        /// <param name="fileName">ファイル名</param>
        public static string ReplaceFileName(string fileName)
        {
            // The forbidden set comes from the running platform's invalid file name characters.
            return ReplaceChars(fileName, Path.GetInvalidFileNameChars());
        }

        /// <summary>Excel のシート名に使えない文字（: \ / ? * [ ]）を全角の「＿」に置き換えます。</summary>
        /// <param name="sheetName">シート名</param>
        public static string ReplaceSheetName(string sheetName)
        {
            return ReplaceChars(sheetName, InvalidSheetNameChars);
        }

        private static string ReplaceChars(string text, char[] invalidChars)
        {
            // Null and empty input both give an empty string, so callers never get null back.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            var builder = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                // Each character is replaced by exactly one other, so the length is kept; for
                // example, sheet name "a/b" becomes "a＿b".
                builder.Append(System.Array.IndexOf(invalidChars, c) >= 0 ? '＿' : c);
            }
            return builder.ToString();
        }
    }
}

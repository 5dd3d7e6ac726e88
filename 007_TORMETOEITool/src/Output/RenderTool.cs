/*
 * Static text helpers for laying out strings horizontally or vertically. SplitByTextElements
 * breaks text into display units, attaching half-width voiced and semi-voiced marks to the kana
 * before them. IsDirectionVerticalElement decides whether a unit is drawn in the vertical
 * direction. SplitLine and the wrap methods turn text into rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace TORMETO.OutputTools
{
    internal abstract class RenderTool
    {
        private const string HWKatakanaVoicedSoundMark = "ﾞ";
        private const string HWKatakanaSemiVoicedSoundMark = "ﾟ";
        /// <summary>
        /// ｶ through ﾎ accept ﾞ, but only ﾊ through ﾎ accept ﾟ.
        /// </summary>
        private static readonly string[] HWKatakanaVoicedSoundElements =
            new string[] {"ｶ", "ｷ", "ｸ", "ｹ", "ｺ", "ｻ", "ｼ", "ｽ", "ｾ", "ｿ", "ﾀ", "ﾁ", "ﾂ", "ﾃ", "ﾄ", "ﾊ", "ﾋ", "ﾌ", "ﾍ", "ﾎ"};
        private static readonly string[] HWKatakanaSemiVoicedSoundElements =
            new string[] {"ﾊ", "ﾋ", "ﾌ", "ﾍ", "ﾎ"};
        /** 英数記号のうち縦方向として扱う括弧などの記号 **/
        private static readonly Regex RegexAlphabetVertical = new Regex(@"\(|\)|\[|\]|{|}|<|>|=|-|［|］");
        /** 英数字・半角記号・全角英字 **/
        private static readonly Regex RegexAlphabet = new Regex(@"[a-zA-Z0-9]|[!-/:-@\[-`{-~]|[Ａ-ｚ]");
        /** 半角カナのうち縦方向として扱う長音記号 **/
        private static readonly Regex RegexHankakuKanaVertical = new Regex(@"ｰ");
        /** 半角カナ **/
        private static readonly Regex RegexHankakuKana = new Regex(@"[｡-ﾟ]");

        /// <summary>
        /// Each text element becomes one entry, except a mark that follows a listed kana, which is
        /// appended to the previous entry. For example, "ｶﾞｱﾞ" gives "ｶﾞ", "ｱ", "ﾞ".
        /// </summary>
        internal  static string[] SplitByTextElements(string text)
        {
            List<string> result = new List<string>();

            TextElementEnumerator enumerator = StringInfo.GetTextElementEnumerator(text);
            string current = string.Empty;
            string previous = string.Empty;
            while (enumerator.MoveNext())
            {
                current = enumerator.GetTextElement();
                switch (current)
                {
                    case HWKatakanaVoicedSoundMark:
                        if (HWKatakanaVoicedSoundElements.Contains(previous))
                        {
                            result[result.Count - 1] += current;
                            // previous becomes the mark itself, so a second mark in a row is not
                            // merged: "ｶﾞﾞ" yields "ｶﾞ" and "ﾞ".
                            previous = current;
                            continue;
                        }
                        break;

                    case HWKatakanaSemiVoicedSoundMark:
                        if (HWKatakanaSemiVoicedSoundElements.Contains(previous))
                        {
                            result[result.Count - 1] += current;
                            previous = current;
                            continue;
                        }
                        break;
                }
                result.Add(current);
                previous = current;
            }

            return result.ToArray();
        }

        // 縦方向に表示する文字か判定
        internal  static bool IsDirectionVerticalElement(string element)
        {
            // Order matters here. The bracket pattern comes first because those characters also
            // match RegexAlphabet, and ｰ lies inside the half-width kana range. Anything
            // unmatched, such as kanji, counts as vertical.
            if (RegexAlphabetVertical.IsMatch(element)) return true;
            if (RegexAlphabet.IsMatch(element)) return false;
            if (RegexHankakuKanaVertical.IsMatch(element)) return true;
            if (RegexHankakuKana.IsMatch(element)) return false;
            return true;
        }

        // 行を分割
        internal static List<string> SplitLine(string s)
        {
            List<string> result = new List<string>();
            System.IO.StringReader sr = new System.IO.StringReader(s);

            string line;
            // ReadLine splits on \r, \n or \r\n. An empty string gives no rows, and a trailing
            // break adds no empty row.
            while ((line = sr.ReadLine()) != null)
            {
                result.Add(line);
            }
            return result;
        }

        // 横方向に折り返し計算
        internal static List<string> WrapLine(List<string> lineString, int length)
        {
            return RenderTool.WrapLine(lineString, length, 2);
        }
        // 横方向に折り返し計算
        internal static List<string> WrapLine(List<string> lineString, int length, int minLength)
        {
            if (length < minLength)
                length = minLength;
            List<string> result = new List<string>();
            foreach (string str in lineString)
            {
                // Null or empty lines are kept as their own rows, so blank lines survive wrapping.
                if (String.IsNullOrEmpty(str))
                {
                    result.Add(str);
                    continue;
                }
                string src = str;
                while (src.Length != 0)
                {
                    // Each pass takes the prefix returned for the limit and removes that many
                    // characters until the line is used up.
                    string s = StringConverter.GetStartSubString(src, length);
                    result.Add(s);
                    src = src.Remove(0, s.Length);
                }
            }
            return result;
        }

        // 縦方向に折り返し計算
        internal static List<string> WrapLineV(List<string> lineString, int length)
        {
            return RenderTool.WrapLineV(lineString, length, 1);
        }
        // 縦方向に折り返し計算
        internal static List<string> WrapLineV(List<string> lineString, int length, int minLength)
        {
            if (length < minLength)
                length = minLength;

            List<string> result = new List<string>();
            foreach (string s in lineString)
            {
                string src = s;
                // Here an empty line yields no row. With length 2, "あいうえお" gives "あい", "うえ", "お",
                // and Math.Min keeps the last, shorter chunk in range.
                while (src.Length != 0)
                {
                    StringInfo si = new StringInfo(src);
                    string str = si.SubstringByTextElements(0, Math.Min(length, si.LengthInTextElements));
                    result.Add(str);
                    src = src.Remove(0, str.Length);
                }
            }
            return result;
        }
    }
}

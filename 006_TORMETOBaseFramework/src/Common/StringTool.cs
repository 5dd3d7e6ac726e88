/*
 * Holds the shared collation logic and width rules for StringTool. Binary compares ordinally; any
 * other collation value compares with the ja-JP CompareInfo and ignores case, kana type and width,
 * and an equality comparer keeps its hash in line with these rules. Display width counts ASCII up
 * to U+007E and half-width katakana as 1 and every other char as 2, and the substring and split
 * helpers step through chars by that width. The last region converts ASCII and katakana between
 * half-width and full-width forms using lookup tables matched by position. Other members such as
 * StartsWith, LogicalContains and PadRight build on these.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 文字列の比較、バイト長(全角2・半角1)での切り出し、全角・半角の変換を提供します。
    /// </summary>
    public static partial class StringTool
    {
        /// <summary>
        /// One ja-JP CompareInfo serves Compare, Contains, StartsWith and the comparer's hash, so
        /// they all apply the same culture rules.
        /// </summary>
        private static readonly CompareInfo s_JapaneseCompareInfo = new CultureInfo("ja-JP").CompareInfo;

        /// <summary>
        /// With these flags, "ｱ", "ア" and "あ" compare equal, and so do "a" and "Ａ".
        /// </summary>
        private const CompareOptions JapaneseDictionaryOptions =
            CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth;

        #region 比較

        /// <summary>照合順序に従って2つの文字列を比較します。</summary>
        public static int Compare(string x, string y, DatabaseCollationType collation)
        {
            // Binary selects ordinal UTF-16 order, and every other collation value falls through
            // to the linguistic compare.
            if (collation == DatabaseCollationType.Binary)
            {
                return string.CompareOrdinal(x, y);
            }
            return s_JapaneseCompareInfo.Compare(x, y, JapaneseDictionaryOptions);
        }

        /// <summary>既定の照合順序（日本語辞書順）で2つの文字列を比較します。</summary>
        public static int Compare(string x, string y)
        {
            return Compare(x, y, DatabaseCollationType.JapaneseDictionary);
        }

        /// <summary>クライアントがログオンしているデータ領域の照合順序で2つの文字列を比較します。</summary>
        public static int Compare(string x, string y, IClientProcess clientProcess)
        {
            return Compare(x, y, clientProcess.CallReceiver.Collation);
        }

        /// <summary>照合順序に従って、文字列が指定の文字列を含むかどうかを返します。</summary>
        public static bool Contains(string text, string value, DatabaseCollationType collation)
        {
            if (collation == DatabaseCollationType.Binary)
            {
                return text.IndexOf(value, StringComparison.Ordinal) >= 0;
            }
            return s_JapaneseCompareInfo.IndexOf(text, value, JapaneseDictionaryOptions) >= 0;
        }

        /// <summary>照合順序に従って2つの文字列が等しいかどうかを返します。</summary>
        public static bool Equals(string x, string y, DatabaseCollationType collation)
        {
            return Compare(x, y, collation) == 0;
        }

        /// <summary>照合順序に従って文字列を比較する等値比較子を作ります。</summary>
        public static IEqualityComparer<string> CreateEqualityComparer(DatabaseCollationType collation)
        {
            return new CollationEqualityComparer(collation);
        }

        private sealed class CollationEqualityComparer : IEqualityComparer<string>
        {
            private readonly DatabaseCollationType m_Collation;

            public CollationEqualityComparer(DatabaseCollationType collation)
            {
                m_Collation = collation;
            }

            public bool Equals(string x, string y)
            {
                return StringTool.Equals(x, y, m_Collation);
            }

            /// <summary>
            /// The hash must agree with Equals: strings that are equal under the collation need the
            /// same hash. For non-Binary, the code hashes the ja-JP sort key built with the same
            /// options, so "ア" and "あ" land in one bucket. Null hashes to 0.
            /// </summary>
            public int GetHashCode(string obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                if (m_Collation == DatabaseCollationType.Binary)
                {
                    return obj.GetHashCode();
                }
                return s_JapaneseCompareInfo.GetSortKey(obj, JapaneseDictionaryOptions).GetHashCode();
            }
        }

        #endregion

        #region バイト長

        private static int CharLength(char c)
        {
            // Chars up to U+007E, including control chars, and half-width katakana U+FF61–U+FF9F
            // count 1, and everything else counts 2, so a surrogate pair counts 4.
            return (c <= '\u007e' || (c >= '\uff61' && c <= '\uff9f')) ? 1 : 2;
        }

        /// <summary>全角を2、半角を1と数えた文字列の長さを返します。null は 0 です。</summary>
        public static int GetStringLength(this string text)
        {
            if (text == null)
            {
                return 0;
            }
            int length = 0;
            foreach (char c in text)
            {
                // For example, "ｱ漢A" gives 1 + 2 + 1 = 4.
                length += CharLength(c);
            }
            return length;
        }

        /// <summary>
        /// 全角を2、半角を1と数えた位置 start から長さ length の部分文字列を返します。
        /// 全角文字の途中で切れるときは、その文字を含めません。
        /// </summary>
        public static string GetSubString(this string text, int start, int length)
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
                // A char is kept only if both its start and its end fall inside the window, so a
                // full-width char that straddles either edge is dropped. For example, "漢字ab" with
                // start 1 and length 3 (window 1–4) skips 漢 (0–2) and keeps 字 (2–4).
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

        /// <summary>先頭から全角を2、半角を1と数えた長さ length の部分文字列を返します。</summary>
        public static string GetStartSubString(this string text, int length)
        {
            // For example, "漢字ab" with length 3 gives "漢", because 字 would end at width 4.
            return GetSubString(text, 0, length);
        }

        /// <summary>全角を2、半角を1と数えた長さ length ごとに文字列を分けます。null・空は空の配列です。</summary>
        public static string[] SplitByLength(this string text, int length)
        {
            var list = new List<string>();
            if (string.IsNullOrEmpty(text) || length <= 0)
            {
                return list.ToArray();
            }
            var builder = new StringBuilder();
            int current = 0;
            foreach (char c in text)
            {
                int charLength = CharLength(c);
                // A new piece starts when the next char would exceed length, but a piece is never
                // left empty, so with length 1 each full-width char gets a piece of its own. For
                // example, "漢字a" with length 3 gives "漢" and "字a".
                if (current + charLength > length && builder.Length > 0)
                {
                    list.Add(builder.ToString());
                    builder.Clear();
                    current = 0;
                }
                builder.Append(c);
                current += charLength;
            }
            if (builder.Length > 0)
            {
                list.Add(builder.ToString());
            }
            return list.ToArray();
        }

        #endregion

        #region 全角・半角

        /// <summary>
        /// HankakuKana and ZenkakuKana are matched by position, so they must keep the same length
        /// and order.
        /// </summary>
        private const string HankakuKana = "｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";
        private const string ZenkakuKana = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
        /// <summary>
        /// DakuonBase and DakuonZenkaku, and the two Handakuon tables, are also matched by
        /// position.
        /// </summary>
        private const string DakuonBase = "カキクケコサシスセソタチツテトハヒフヘホウ";
        private const string DakuonZenkaku = "ガギグゲゴザジズゼゾダヂヅデドバビブベボヴ";
        private const string HandakuonBase = "ハヒフヘホ";
        private const string HandakuonZenkaku = "パピプペポ";

        /// <summary>半角の英数字・記号・カナを全角にします。</summary>
        public static string ToZenkakuKana(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            var builder = new StringBuilder();
            foreach (char c in text)
            {
                int kana = HankakuKana.IndexOf(c);
                if (c == ' ')
                {
                    builder.Append('\u3000');
                }
                else if (c >= '!' && c <= '~')
                {
                    // The char is shifted into the full-width block by a fixed offset, so 'A'
                    // (U+0041) becomes 'Ａ' (U+FF21).
                    builder.Append((char)(c - '!' + '！'));
                }
                else if (kana >= 0)
                {
                    char zenkaku = ZenkakuKana[kana];
                    int last = builder.Length - 1;
                    // A half-width voiced mark merges into the previous output char when that char
                    // has a voiced form, so "ｶﾞ" becomes "ガ". The previous char can also be
                    // full-width input, so "カﾞ" also becomes "ガ".
                    if (c == 'ﾞ' && last >= 0 && DakuonBase.IndexOf(builder[last]) >= 0)
                    {
                        builder[last] = DakuonZenkaku[DakuonBase.IndexOf(builder[last])];
                    }
                    else if (c == 'ﾟ' && last >= 0 && HandakuonBase.IndexOf(builder[last]) >= 0)
                    {
                        builder[last] = HandakuonZenkaku[HandakuonBase.IndexOf(builder[last])];
                    }
                    else
                    {
                        // Other kana, and marks with no char to merge into, map one to one. For
                        // example, "ｱﾞ" becomes "ア゛".
                        builder.Append(zenkaku);
                    }
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        /// <summary>全角の英数字・記号・カタカナを半角にします。</summary>
        public static string ToHankakuKana(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            var builder = new StringBuilder();
            foreach (char c in text)
            {
                int kana = ZenkakuKana.IndexOf(c);
                int dakuon = DakuonZenkaku.IndexOf(c);
                int handakuon = HandakuonZenkaku.IndexOf(c);
                if (c == '\u3000')
                {
                    builder.Append(' ');
                }
                else if (c >= '！' && c <= '～')
                {
                    builder.Append((char)(c - '！' + '!'));
                }
                else if (dakuon >= 0)
                {
                    // Voiced katakana are split into the half-width base plus ﾞ, so "ガ" gives "ｶﾞ"
                    // and "ヴ" gives "ｳﾞ".
                    builder.Append(HankakuKana[ZenkakuKana.IndexOf(DakuonBase[dakuon])]).Append('ﾞ');
                }
                else if (handakuon >= 0)
                {
                    builder.Append(HankakuKana[ZenkakuKana.IndexOf(HandakuonBase[handakuon])]).Append('ﾟ');
                }
                else if (kana >= 0)
                {
                    builder.Append(HankakuKana[kana]);
                }
                else
                {
                    // Hiragana, kanji and other chars are copied unchanged.
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        #endregion
    }
}

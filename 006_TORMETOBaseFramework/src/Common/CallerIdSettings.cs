/*
 * Holds a caller ID as name=value pairs in a dictionary whose keys ignore case, with Parse reading
 * the text form and ToString writing it back. Parse walks the string once and fills a name buffer
 * until the first unescaped '='. It then fills a value buffer and hands the pair to Add at each
 * ';' and once more at the end. ToString escapes keys and values so that separators inside them
 * come back as text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 呼び出し元 ID（CallerId）を「名前=値」の組の並びとして扱います。
    /// 組は ';' で区切り、値の中の '\'、';'、'=' は '\' でエスケープします。
    /// </summary>
    [Serializable]
    public class CallerIdSettings : Dictionary<string, string>
    {
        /// <summary>
        /// Keys compare with OrdinalIgnoreCase, so 'User' and 'user' name the same entry, and the
        /// later one overwrites the earlier.
        /// </summary>
        public CallerIdSettings()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>
        /// Serialization constructor; the base dictionary rebuilds its entries from info.
        /// </summary>
        protected CallerIdSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// 呼び出し元 ID の文字列を解析します。null や空文字列は項目なしになります。
        /// </summary>
        public static CallerIdSettings Parse(string callerId)
        {
            var settings = new CallerIdSettings();
            if (string.IsNullOrEmpty(callerId))
            {
                return settings;
            }
            var name = new StringBuilder();
            var value = new StringBuilder();
            StringBuilder current = name;
            for (int i = 0; i < callerId.Length; i++)
            {
                char c = callerId[i];
                // A backslash makes the next character literal in whichever buffer is current; a
                // backslash at the very end falls through to the else branch and is kept as
                // itself.
                if (c == '\\' && i + 1 < callerId.Length)
                {
                    current.Append(callerId[++i]);
                }
                else if (c == '=' && current == name)
                {
                    // Only the first unescaped '=' switches to the value buffer; later ones are
                    // appended to the value, so 'a=b=c' gives key 'a' with value 'b=c'.
                    current = value;
                }
                else if (c == ';')
                {
                    // A ';' ends the pair: Add stores it and clears both buffers, and reading
                    // restarts in the name buffer.
                    Add(settings, name, value);
                    current = name;
                }
                else
                {
                    current.Append(c);
                }
            }
            // Stores the last pair, which has no trailing ';'.
            Add(settings, name, value);
            return settings;
        }

        private static void Add(CallerIdSettings settings, StringBuilder name, StringBuilder value)
        {
            // The key is trimmed but the value is not. A pair whose key is empty after trimming,
            // as from ';;' or '=x', is dropped. A repeated key keeps its last value.
            string key = name.ToString().Trim();
            if (key.Length != 0)
            {
                settings[key] = value.ToString();
            }
            // The buffers are cleared even when the pair was dropped, so no text carries over into
            // the next pair.
            name.Length = 0;
            value.Length = 0;
        }

        private static string Escape(string text)
        {
            // Backslashes are escaped first; escaping them after ';' and '=' would double the
            // backslashes just added. A null becomes an empty string.
            return (text ?? string.Empty).Replace("\\", "\\\\").Replace(";", "\\;").Replace("=", "\\=");
        }

        /// <summary>
        /// <see cref="Parse"/> で読める呼び出し元 ID の文字列を返します。
        /// </summary>
        public override string ToString()
        {
            var text = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in this)
            {
                // Pairs are joined by ';' with no trailing separator, so an empty dictionary gives
                // an empty string, which Parse reads back as no entries.
                if (text.Length != 0)
                {
                    text.Append(';');
                }
                text.Append(Escape(pair.Key)).Append('=').Append(Escape(pair.Value));
            }
            return text.ToString();
        }
    }
}

/*
 * Maps a constraint name reported by the database back to the spelling used in the .sql scripts
 * embedded in this assembly. s_Names is a Lazy table, so Load runs on the first Normalize call and
 * its result is reused afterwards. Load reads every embedded resource whose name ends in .sql and
 * records each word that follows CONSTRAINT. Normalize removes quotes, brackets and any schema
 * prefix, then looks up the bare name ignoring case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// データベースが返す制約名を、プログラムが比べる綴り（スキーマ定義に書いた綴り）に戻します。
    /// PostgreSQL は引用符のない識別子を小文字で返すため、スキーマ定義（埋め込みの *.sql）にある
    /// CONSTRAINT 名を大文字小文字を区別せずに引きます。
    /// </summary>
    public static class ConstraintDictionary
    {
        /// <summary>
        /// Matches CONSTRAINT, whitespace, an optional double quote and then a run of word
        /// characters; only that run is captured as the name.
        /// </summary>
        private static readonly Regex s_ConstraintName = new Regex(@"\bCONSTRAINT\s+""?(?<name>\w+)""?", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Lazy<Dictionary<string, string>> s_Names = new Lazy<Dictionary<string, string>>(Load);

        private static Dictionary<string, string> Load()
        {
            // Case-insensitive keys let 'fk_order_customer' find 'FK_Order_Customer'; if one name
            // appears with two spellings, the stored value is the one read last.
            var names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Assembly assembly = typeof(ConstraintDictionary).Assembly;
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                if (!resource.EndsWith(".sql", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                using (var reader = new StreamReader(assembly.GetManifestResourceStream(resource)))
                {
                    foreach (Match match in s_ConstraintName.Matches(reader.ReadToEnd()))
                    {
                        string name = match.Groups["name"].Value;
                        names[name] = name;
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// 制約名の引用符とスキーマ修飾を外し、スキーマ定義にある綴りにして返します。定義にない名前はそのまま返します。
        /// </summary>
        public static string Normalize(string constraintName)
        {
            // Null or empty input gives an empty string, not null.
            if (string.IsNullOrEmpty(constraintName))
            {
                return string.Empty;
            }
            // Outer quotes and brackets go first, then everything up to the last dot. For example,
            // '"public"."fk_a"' becomes 'public"."fk_a' and then 'fk_a'.
            string name = constraintName.Trim().Trim('"', '[', ']', '\'');
            int dot = name.LastIndexOf('.');
            if (0 <= dot)
            {
                name = name.Substring(dot + 1).Trim('"', '[', ']');
            }
            string canonical;
            // A name found in no script is returned in its cleaned form, not treated as an error.
            return s_Names.Value.TryGetValue(name, out canonical) ? canonical : name;
        }
    }
}

/*
 * Collects standalone string helpers: an equality check on NFC-normalized text, Base64 conversion
 * between text and bytes, uppercase-hex SHA-512 hashing with a salted password variant built on
 * it, escaping of values for LIKE patterns in PostgreSQL and SQL Server, and a scan for the first
 * surrogate pair. Every public method here treats a null argument as empty input and returns an
 * empty result or false.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 文字列の比較・変換の共通処理です。
    /// </summary>
    public static partial class StringTool
    {
        private static readonly CompareInfo s_Japanese = CultureInfo.GetCultureInfo("ja-JP").CompareInfo;

        /// <summary>正規化（NFC）した文字列を、テキスト要素（結合文字を含む 1 文字）ごとに比べます。</summary>
        public static bool EqualsByTextElement(string x, string y)
        {
            // Both sides are normalized to NFC before the ordinal compare, so a precomposed ガ
            // equals カ followed by a combining voiced mark.
            return string.Equals((x ?? string.Empty).Normalize(NormalizationForm.FormC),
                (y ?? string.Empty).Normalize(NormalizationForm.FormC), StringComparison.Ordinal);
        }

        /// <summary>Base64 の文字列をバイト列に戻します。</summary>
        public static byte[] StringToByteArray(string text)
        {
            return string.IsNullOrEmpty(text) ? new byte[0] : Convert.FromBase64String(text);
        }

        /// <summary>バイト列を Base64 の文字列にします。</summary>
        public static string ByteArrayToString(byte[] bytes)
        {
            return bytes == null ? string.Empty : Convert.ToBase64String(bytes);
        }

        /// <summary>文字列（UTF-8）の SHA-512 ハッシュを 16 進の文字列で返します。</summary>
        public static string ConvertToSHA512Hash(string text)
        {
            return ConvertToSHA512Hash(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        /// <summary>バイト列の SHA-512 ハッシュを 16 進の文字列で返します。</summary>
        public static string ConvertToSHA512Hash(byte[] bytes)
        {
            using (SHA512 sha = SHA512.Create())
            {
                // BitConverter.ToString gives uppercase hex pairs joined by dashes, and removing
                // the dashes leaves 128 chars for the 64-byte digest.
                return BitConverter.ToString(sha.ComputeHash(bytes ?? new byte[0])).Replace("-", string.Empty);
            }
        }

        /// <summary>パスワードにソルトを付けた SHA-512 ハッシュを返します。</summary>
        /// <summary>バイト列のソルトでパスワードのハッシュを作ります（ソルトは Base64 にして使います）。</summary>
        public static string ConvertToPasswordHash(string password, byte[] salt)
        {
            return ConvertToPasswordHash(password, salt == null ? string.Empty : Convert.ToBase64String(salt));
        }

        public static string ConvertToPasswordHash(string password, string salt)
        {
            // The salt text goes first, so salt "ab" with password "pw" hashes the UTF-8 bytes of
            // "abpw".
            return ConvertToSHA512Hash((salt ?? string.Empty) + (password ?? string.Empty));
        }

        /// <summary>PostgreSQL の LIKE で文字どおりに探す値にします（\, %, _ をエスケープ）。</summary>
        public static string ToSafePostgresLikeValue(string value)
        {
            // Backslash is doubled before % and _ get their backslash, so those new escapes are
            // not doubled again. For example, "5%_" becomes "5\%\_". Single quotes are doubled
            // too.
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("'", "''");
        }

        /// <summary>SQL Server の LIKE で文字どおりに探す値にします（[, %, _ を角かっこで囲む）。</summary>
        public static string ToSafeSqlServerLikeValue(string value)
        {
            // [ is wrapped before % and _, so the brackets added around those are not wrapped
            // again. For example, "a_%" becomes "a[_][%]".
            return (value ?? string.Empty).Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]").Replace("'", "''");
        }

        /// <summary>
        /// 基本多言語面の外の文字（サロゲートペア）があれば true を返し、最初のその文字を <paramref name="found"/> に返します。
        /// </summary>
        public static bool ExistsSupplementaryPlane(string text, out string found)
        {
            found = null;
            if (text == null)
            {
                return false;
            }
            // The loop stops one char early because each step reads text[i + 1].
            for (int i = 0; i < text.Length - 1; i++)
            {
                if (char.IsSurrogatePair(text[i], text[i + 1]))
                {
                    found = text.Substring(i, 2);
                    return true;
                }
            }
            return false;
        }
    }
}

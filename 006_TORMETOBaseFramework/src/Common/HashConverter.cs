/*
 * Applies SHA-256 repeatedly, hashing the lowercase hex text of each previous round. Null input
 * hashes as empty text, and a count below 1 still runs one round.
 */
using System.Security.Cryptography;
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 文字列のハッシュ値(SHA-256、16進の小文字)を作ります。
    /// </summary>
    public static class HashConverter
    {
        /// <summary>
        /// <paramref name="text"/> の UTF-8 のハッシュを <paramref name="count"/> 回(1 回以上)重ねた 16 進文字列を返します。
        /// </summary>
        public static string Execute(string text, int count)
        {
            string value = text ?? string.Empty;
            using (SHA256 sha = SHA256.Create())
            {
                for (int i = 0; i < System.Math.Max(1, count); i++)
                {
                    // Each round after the first hashes the 64-character hex string rather than
                    // the raw digest bytes, so results differ from hashing bytes directly.
                    byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(value));
                    var builder = new StringBuilder(hash.Length * 2);
                    foreach (byte b in hash)
                    {
                        builder.Append(b.ToString("x2"));
                    }
                    value = builder.ToString();
                }
            }
            return value;
        }
    }
}

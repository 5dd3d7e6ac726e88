/*
 * Makes a time-based one-time code. The current Unix time, counted in 30-second steps, becomes an
 * 8-byte big-endian counter, which is signed with HMAC-SHA1 under the Base32-decoded secret.
 * Dynamic truncation then reduces the 20-byte digest to a number below 1,000,000. The result is an
 * int, so a code such as 012345 comes back as 12345 and needs padding to six digits for display.
 */
using System;
using System.Security.Cryptography;

namespace TORMETO.BaseFramework
{
    /// <summary>認証アプリのワンタイムパスワード（RFC 6238 の TOTP: HMAC-SHA1、30 秒、6 桁）を作ります。</summary>
    public static class OneTimePasswordGenerator
    {
        private const int TimeStepSeconds = 30;
        private const int Digits = 6;

        /// <summary>Base32 の秘密鍵 <paramref name="secret"/> で、今の時刻のワンタイムパスワードを返します。</summary>
        public static int GenerateTOTP(string secret)
        {
            // The seconds are truncated first, then integer-divided: 89.9 seconds since the epoch
            // becomes 89 / 30 = 2.
            long counter = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds / TimeStepSeconds;
            byte[] message = BitConverter.GetBytes(counter);
            // The counter must be big-endian, so the little-endian bytes from BitConverter are
            // reversed.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(message);
            }
            using (var hmac = new HMACSHA1(DecodeBase32(secret)))
            {
                byte[] hash = hmac.ComputeHash(message);
                // The low 4 bits of the last byte pick an offset from 0 to 15, so offset+3 is at
                // most 18 and stays inside the 20-byte digest.
                int offset = hash[hash.Length - 1] & 0x0F;
                // Clearing the top bit keeps the 31-bit value non-negative before the modulo.
                int binary = ((hash[offset] & 0x7F) << 24) | (hash[offset + 1] << 16) | (hash[offset + 2] << 8) | hash[offset + 3];
                return binary % (int)Math.Pow(10, Digits);
            }
        }

        private static byte[] DecodeBase32(string text)
        {
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
            // Ignores surrounding whitespace, trailing '=' padding and inner spaces, and accepts
            // lowercase.
            string input = text.Trim().TrimEnd('=').Replace(" ", string.Empty).ToUpperInvariant();
            // Each character carries 5 bits, so 16 characters give 80 bits, exactly 10 bytes;
            // leftover bits short of a byte are dropped.
            var output = new byte[input.Length * 5 / 8];
            int buffer = 0, bits = 0, index = 0;
            foreach (char c in input)
            {
                int value = alphabet.IndexOf(c);
                if (value < 0)
                {
                    // Any other character throws, including '=' in mid-text and the digits 0, 1, 8
                    // and 9.
                    throw new FormatException("秘密鍵が Base32 ではありません。");
                }
                buffer = (buffer << 5) | value;
                bits += 5;
                if (8 <= bits)
                {
                    // The byte cast keeps only the 8 bits just completed, so older bits left in
                    // buffer do not matter.
                    output[index++] = (byte)(buffer >> (bits - 8));
                    bits -= 8;
                }
            }
            return output;
        }
    }
}

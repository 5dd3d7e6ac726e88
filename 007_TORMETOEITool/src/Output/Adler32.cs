/*
 * Computes the Adler-32 checksum through the HashAlgorithm pattern. HashCore folds each block of
 * input into two running sums, HashFinal packs them into four bytes, and Initialize resets the
 * sums to their starting values.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// Adler-32アルゴリズムのC#言語での実装サンプルです
    /// </summary>
    /// <remarks>
    /// このアルゴリズムを用いて作成したチェックサムは、PNGを作る時などに使われています
    /// </remarks>
    class Adler32 : HashAlgorithm
    {
        /// <summary>65536未満の最大の素数</summary>
        private const uint MOD_ADLER = 65521;

        /// <summary>初期化値1</summary>
        uint m_S1;
        /// <summary>初期化値2</summary>
        uint m_S2;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Adler32()
        {
            Initialize();
        }

        public override int HashSize
        {
            get
            {
                return 32;
            }
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            int len = cbSize;
            int i = ibStart;
            while (len > 0)
            {
                // Runs of at most 5550 bytes keep both sums, which are already reduced below
                // 65521, within uint range until the modulo is applied.
                int k = len > 5550 ? 5550 : len;
                len -= k;
                do {
                    m_S1 += array[i++];
                    m_S2 += m_S1;
                    k--;
                } while (k > 0);
                m_S1 %= MOD_ADLER;
                m_S2 %= MOD_ADLER;
            }
        }

        protected override byte[] HashFinal()
        {
            // s2 fills the high 16 bits and s1 the low. On a little-endian machine, reversing the
            // bytes gives big-endian order, so empty input yields 00 00 00 01.
            byte[] result = BitConverter.GetBytes(((m_S2 << 16) | m_S1));
            //バイト順を反転して配列に代入
            return Enumerable.Reverse(result).ToArray();
        }

        public override void Initialize()
        {
            m_S1 = 1;
            m_S2 = 0;
        }
    }
}

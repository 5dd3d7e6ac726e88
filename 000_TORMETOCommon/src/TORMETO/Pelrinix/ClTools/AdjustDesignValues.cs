/*
 * Holds the row-pitch arithmetic and the gathering constants that the partial overloads in other
 * files build on.
 */
namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票設計の値を行の送りに合わせて直し、帳票の見栄えを詰めて並べるときの値を出します。
    /// </summary>
    public static partial class AdjustDesignValues
    {
        /// <summary>詰めるときの縮め率</summary>
        private const float GatherRatio = 0.75f;

        /// <summary>標準の文字の大きさ（ポイント）</summary>
        private const float DefaultFontSize = 9f;

        /// <summary>
        /// 行数を、その行の送りでの高さ（帳票設計の単位：1/300 インチ）にします。例：６行／インチの２行は 102。
        /// </summary>
        /// <param name="rows">行数（小数も可）</param>
        /// <param name="pitch">行の送り（省略すると６行／インチ）</param>
        public static float SetRowValue(float rows, RowPitch pitch = RowPitch.row6)
        {
            // The enum's integer value is the height of one row, so fractional rows scale
            // linearly.
            return rows * (int)pitch;
        }

        /// <summary>
        /// 位置と幅を縮めない項目（ページ番号など）を詰めて並べるときの字間です。半角１字の幅（文字の大きさの半分）を縮め率だけ詰めた値（負の数）です。
        /// </summary>
        public static float GetGatherInterval()
        {
            // 9 / 2 × (0.75 − 1) gives −1.125, a negative gap that pulls unshrunk items together.
            return DefaultFontSize / 2f * (GatherRatio - 1f);
        }
    }
}

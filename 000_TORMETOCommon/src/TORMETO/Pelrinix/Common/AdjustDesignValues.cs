namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の見栄えを詰めて並べるときの値です。
    /// </summary>
    public static partial class AdjustDesignValues
    {
        /// <summary>詰めるときの縮め率</summary>
        private const float GatherRatio = 0.75f;

        /// <summary>標準の文字の大きさ（ポイント）</summary>
        private const float DefaultFontSize = 9f;

        /// <summary>
        /// 位置と幅を縮めない項目（ページ番号など）を詰めて並べるときの字間です。半角１字の幅（文字の大きさの半分）を縮め率だけ詰めた値（負の数）です。
        /// </summary>
        public static float GetGatherInterval()
        {
            return DefaultFontSize / 2f * (GatherRatio - 1f);
        }
    }
}

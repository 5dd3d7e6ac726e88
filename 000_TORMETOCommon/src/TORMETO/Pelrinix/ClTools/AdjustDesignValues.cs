namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 専用用紙（行の高さが決まった用紙）の帳票の、行数から高さ（ミリメートル）を求めます。
    /// </summary>
    public static class AdjustDesignValues
    {
        /// <summary>行数の高さ（ミリメートル）を返します。</summary>
        /// <param name="rows">行数（小数も可）</param>
        /// <param name="pitch">行の間隔</param>
        public static float SetRowValue(float rows, RowPitch pitch)
        {
            return rows * RowHeight(pitch);
        }

        /// <summary>１行の高さ（ミリメートル）</summary>
        private static float RowHeight(RowPitch pitch)
        {
            switch (pitch)
            {
                case RowPitch.X1_13:
                    return 25.4f / 13f;
                default:
                    return 25.4f / 6f;
            }
        }
    }
}

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票設計の値を行の送りに合わせて直します。
    /// </summary>
    public static class AdjustDesignValues
    {
        /// <summary>
        /// 行数を、その行の送りでの高さ（帳票設計の単位：1/300 インチ）にします。例：６行／インチの２行は 102。
        /// </summary>
        /// <param name="rows">行数（小数も可）</param>
        /// <param name="pitch">行の送り</param>
        public static float SetRowValue(float rows, RowPitch pitch)
        {
            return rows * (int)pitch;
        }
    }
}

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 帳票設計の値（GraphicsUnit.Document：１／３００インチ）を、行の送りで数えた行数から求めます。
    /// </summary>
    public static class AdjustDesignValues
    {
        /// <summary>帳票設計の単位の１インチ</summary>
        private const float DocumentUnitsPerInch = 300f;

        /// <summary>
        /// 行数の高さ（帳票設計の単位）を返します。例：Large（６行／インチ）の 10 行は 500。
        /// </summary>
        /// <param name="rows">行数（小数も可）</param>
        /// <param name="pitch">行の送り</param>
        public static float SetRowValue(float rows, RowPitch pitch)
        {
            return rows * DocumentUnitsPerInch / (int)pitch;
        }
    }
}

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 表示する小数部の桁数の定数です。
    /// </summary>
    public static class PelrinixDigitConst
    {
        /// <summary>小数なし</summary>
        public const int Digit0 = 0;

        /// <summary>小数１桁</summary>
        public const int Digit1 = 1;

        /// <summary>小数２桁</summary>
        public const int Digit2 = 2;
    }
}

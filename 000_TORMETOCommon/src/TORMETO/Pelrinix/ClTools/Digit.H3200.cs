namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 表示する小数部の桁数です（受注明細表 H3200 での呼び名）。
    /// </summary>
    public static partial class Digit
    {
        /// <summary>小数なし</summary>
        public const int ZERO = 0;

        /// <summary>小数１桁</summary>
        public const int ONE = 1;

        /// <summary>売価・税率：小数なし</summary>
        public const int Baika = 0;
    }
}

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>小数なし（取引集計表の金額）</summary>
        public const int F0 = 0;
        /// <summary>小数１桁（取引集計表の利益率）</summary>
        public const int F1 = 1;
    }
}

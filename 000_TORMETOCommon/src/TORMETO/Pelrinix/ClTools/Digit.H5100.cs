namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>小数なし（請求書の数量・金額）</summary>
        public const int Nashi = 0;
        /// <summary>小数なし（請求書の期間計の金額）</summary>
        public const int ShyosuTen = 0;
    }
}

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>小数なし（S6C00 の名前）</summary>
        public const int NoDigit = 0;
    }
}

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>小数なし（消費税額での呼び名）</summary>
        public const int K0 = 0;
    }
}

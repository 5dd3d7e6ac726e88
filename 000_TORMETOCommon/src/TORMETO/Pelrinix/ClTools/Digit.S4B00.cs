namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        // S4B00 の名前（別名・別の版の値）

        /// <summary>小数なし（仕入集計表の金額での呼び名）</summary>
        public const int Mantissa0 = 0;
    }
}

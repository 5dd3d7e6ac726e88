namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        // S4C00 の名前（別名・別の版の値）

        /// <summary>小数なし（仕入順位表での呼び名）</summary>
        public const int _0 = 0;

        /// <summary>小数１桁（仕入順位表での呼び名）</summary>
        public const int _1 = 1;
    }
}

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        // H6C00 の名前（別名・別の版の値）

        /// <summary>金額（整数９桁）：小数なし（未入金売上明細表での呼び名）</summary>
        public const int _9_2 = 0;

        /// <summary>小数を出さない（金額の写しでの呼び名）</summary>
        public const int Nondisplaying = 0;
    }
}

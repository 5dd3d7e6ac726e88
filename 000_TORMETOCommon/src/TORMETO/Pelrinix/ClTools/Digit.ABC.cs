namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>小数なし（ＡＢＣ分析の売上）</summary>
        public const int ZeroDigit = 0;
        /// <summary>小数１桁（ＡＢＣ分析の構成比・累計）</summary>
        public const int OneDigit = 1;
        /// <summary>表示する金額の小数桁（小数なし）</summary>
        public const int DisplayIndex = 0;
        /// <summary>売上の比率（％）の小数桁（小数１桁）</summary>
        public const int UriageHiritsu = 1;
    }
}

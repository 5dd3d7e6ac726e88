namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>整数部だけ（売上・粗利益：小数なし）</summary>
        public const int IntegerPart = 0;
        /// <summary>小数１桁（利益率）</summary>
        public const int OneKeta = 1;
        /// <summary>小数１桁（利益率の印刷での呼び名）</summary>
        public const int Header3 = 1;
        /// <summary>小数なし（受注集計表の金額）</summary>
        public const int Digit0 = 0;
        /// <summary>小数１桁（受注集計表の利益率）</summary>
        public const int Digit1 = 1;
    }
}

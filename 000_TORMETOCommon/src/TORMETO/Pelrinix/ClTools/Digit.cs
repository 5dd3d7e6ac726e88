namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 表示する小数部の桁数です。
    /// </summary>
    public static partial class Digit
    {
        /// <summary>数（件数・金額）：小数なし</summary>
        public const int Num = 0;

        /// <summary>小数なし（桁数の指定なし）</summary>
        public const int Empty = 0;

        /// <summary>金額：小数なし</summary>
        public const int Kingaku = 0;

        /// <summary>小数なし（金額など）</summary>
        public const int None = 0;

        /// <summary>小数なし（入金額などでの呼び名）</summary>
        public const int Null = 0;

        /// <summary>小数なし（金額など）</summary>
        public const int Zero = 0;

        /// <summary>小数１桁</summary>
        public const int One = 1;

        /// <summary>円（小数なし）</summary>
        public const int Yen = 0;

        /// <summary>小数１桁</summary>
        public const int OneDecimal = 1;

        /// <summary>百分率：小数２桁</summary>
        public const int Percent = 2;

        /// <summary>小数なし（金額の丸め）</summary>
        public const int Maru = 0;

        /// <summary>小数なし</summary>
        public const int SyouSuu0 = 0;

        /// <summary>小数なし（金額、商品ごとでない数量）</summary>
        public const int Omit = 0;

        /// <summary>桁数の設定がない（商品分類の行など。表示しません）</summary>
        public const int Invalid = -1;
    }
}

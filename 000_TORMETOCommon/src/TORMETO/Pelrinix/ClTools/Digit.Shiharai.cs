namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>支払額：小数なし</summary>
        public const int Shiharai = 0;

        /// <summary>小数なし（金額）</summary>
        public const int NotExist = 0;

        /// <summary>小数１桁（構成比）</summary>
        public const int Percent1 = 1;
    }
}

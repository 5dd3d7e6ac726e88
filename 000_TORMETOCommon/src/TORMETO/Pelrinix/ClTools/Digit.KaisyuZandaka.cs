namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>小数なし（回収予定表の金額）</summary>
        public const int DigitZero = 0;
        /// <summary>小数なし（売掛金残高一覧表の金額）</summary>
        public const int DEFAULTLENGTH = 0;
    }
}

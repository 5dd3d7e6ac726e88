namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>番号・整数（小数なし、見積書の金額）</summary>
        public const int BangoSeisu = 0;
    }
}

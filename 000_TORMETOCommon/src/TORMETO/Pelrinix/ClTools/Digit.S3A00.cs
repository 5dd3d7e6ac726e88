namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        // S3A00 の名前
        /// <summary>小数なし（数量の小数桁の初期値）</summary>
        public const int IntZero = 0;
    }
}

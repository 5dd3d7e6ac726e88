namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>小数なし（残高表の金額）</summary>
        public const int No = 0;
    }
}

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>整数（小数なし）</summary>
        public const int Int = 0;
    }
}

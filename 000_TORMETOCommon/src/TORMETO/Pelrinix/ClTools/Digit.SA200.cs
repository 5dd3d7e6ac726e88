namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>金額（円単位、小数なし）</summary>
        public const int Flow = 0;
    }
}

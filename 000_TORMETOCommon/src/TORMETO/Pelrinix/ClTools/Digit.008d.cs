namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>支払額：小数なし</summary>
        public const int Shiharai = 0;
    }
}

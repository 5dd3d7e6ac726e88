namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>金額の小数の桁数（納品書発行の一覧）</summary>
        public const int AMOUNT = Kingaku;
    }
}

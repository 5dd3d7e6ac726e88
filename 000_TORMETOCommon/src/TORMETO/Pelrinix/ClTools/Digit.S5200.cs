namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        // S5200 の名前（別名・別の版の値）
        /// <summary>金額（小数なし）</summary>
        public const int Keta3 = Kingaku;
        /// <summary>円（小数なし）</summary>
        public const int Y = Kingaku;
        /// <summary>税率（小数１桁）</summary>
        public const int Sho = 1;
    }
}

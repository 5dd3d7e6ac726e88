namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>８桁の金額：小数なし（出荷ラベルの税抜・税込の合計）</summary>
        public const int Eight = 0;
    }
}

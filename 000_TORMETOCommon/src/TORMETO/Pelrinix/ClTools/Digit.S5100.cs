namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>７桁の最大値（テスト印刷で数量欄の幅を見る値）</summary>
        public const decimal MaxValue7 = 9999999m;
    }
}

/*
 * Row type names for S5500. Every value equals its member name, including RowDefault2 next to
 * RowDefault.
 */
namespace TORMETO.Pelrinix.Client.Report.S5500
{
    static class FormatRowType
    {
        // 繰り返し行
        public const string RowDefault = "RowDefault";
        public const string RowDefault2 = "RowDefault2";

        // 未精算行
        public const string RowMiseisan = "RowMiseisan";

        // 合計行
        public const string RowGokei = "RowGokei";

        // 2キー名行
        public const string RowKey2 = "RowKey2";
        // 2キー行
        public const string RowKey2Total = "RowKey2Total";
        // 1キー行
        public const string RowKey1Total = "RowKey1Total";
        // 期間計行
        public const string RowKikanTotal = "RowKikanTotal";

    }
}

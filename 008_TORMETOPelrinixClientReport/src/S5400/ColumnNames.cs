/*
 * Column names for S5400, each "Col" plus the member name, Kotei included. There are no columns
 * for the ShiharaiYoteibi, ShiharaisakiKey and Key2Mei cells of CellNames, so only the remaining
 * fields exist both as a cell and as a column.
 */
namespace TORMETO.Pelrinix.Client.Report.S5400
{
    static class ColumnNames
    {
        public const string Kotei = "ColKotei";
        // 繰越残高
        public const string KurikoshiZandaka = "ColKurikoshiZandaka";
        // 生産日
        public const string Seisanbi = "ColSeisanbi";
        // 支払予定額
        public const string ShiharaiYoteigaku = "ColShiharaiYoteigaku";
        // 現金
        public const string Genkin = "ColGenkin";
        // 小切手
        public const string Kogite = "ColKogite";
        // 振込
        public const string Furikomi = "ColFurikomi";
        // 手形
        public const string Tegata = "ColTegata";
        // 相殺
        public const string Sosai = "ColSosai";
        // 電債
        public const string Densai = "ColDensai";
        // 未払残高
        public const string MibaraiZandaka = "ColMibaraiZandaka";
        // 支払種別
        public const string ShiharaiSyubetsu = "ColShiharaiSyubetsu";
        // 支払方法
        public const string ShiharaiHoho = "ColShiharaiHoho";
    }
}

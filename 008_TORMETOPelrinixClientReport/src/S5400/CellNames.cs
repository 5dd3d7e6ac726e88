/*
 * Cell names for S5400, with no "Cell" suffix: every value equals its member name except Key2Mei.
 * The payment amount fields Genkin through Densai sit between ShiharaiYoteigaku and
 * MibaraiZandaka.
 */
namespace TORMETO.Pelrinix.Client.Report.S5400
{
    static class CellNames
    {
        /// <summary>
        /// The only value that differs from its member name, and the same "Key2MeiCell_KOTEI"
        /// literal as S4A00 and S4C00. Kotei below is a separate cell named "Kotei".
        /// </summary>
        public const string Key2Mei = "Key2MeiCell_KOTEI";
        // 支払予定日
        public const string ShiharaiYoteibi = "ShiharaiYoteibi";
        // 支払先
        public const string ShiharaisakiKey = "ShiharaisakiKey";
        // 繰越残高
        public const string KurikoshiZandaka = "KurikoshiZandaka";
        // 生産日
        public const string Seisanbi = "Seisanbi";
        // 支払予定額
        public const string ShiharaiYoteigaku = "ShiharaiYoteigaku";
        // 現金
        public const string Genkin = "Genkin";
        // 小切手
        public const string Kogite = "Kogite";
        // 振込
        public const string Furikomi = "Furikomi";
        // 手形
        public const string Tegata = "Tegata";
        // 相殺
        public const string Sosai = "Sosai";
        // 電債
        public const string Densai = "Densai";
        // 未払残高
        public const string MibaraiZandaka = "MibaraiZandaka";
        // 支払種別
        public const string ShiharaiSyubetsu = "ShiharaiSyubetsu";
        // 支払方法
        public const string ShiharaiHoho = "ShiharaiHoho";
        // 工程
        public const string Kotei = "Kotei";
    }
}

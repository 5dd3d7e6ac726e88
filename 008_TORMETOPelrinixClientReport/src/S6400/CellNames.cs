/*
 * Cell names for S6400, with "Cell" in front of a stem; ShiharaisakiMei uses the stem
 * "ShiharaisakiMei1". Key2Mei is the unprefixed "Key2MeiCell_KOTEI" shared with other reports.
 */
namespace TORMETO.Pelrinix.Client.Report.S6400
{
    static class CellNames
    {
        const string CellString = "Cell";

        internal const string Key2Mei = "Key2MeiCell_KOTEI";


        // 支払予定日
        internal const string ShiharaiYoteibi = CellString + "ShiharaiYoteibi";
        // 支払先名
        internal const string ShiharaisakiMei = CellString + "ShiharaisakiMei1";
        // 繰越残高
        internal const string KurikoshiZandaka = CellString + "KurikoshiZandaka";
        // 生産締日
        internal const string Seisanbi = CellString + "Seisanbi";
        // 出荷額
        internal const string Shire = CellString + "Shire";
        // 支払予定額
        internal const string ShiharaiGaku = CellString + "ShiharaiGaku";
        // 未払残高
        internal const string MibaraiZandaka = CellString + "MibaraiZandaka";

    }
}

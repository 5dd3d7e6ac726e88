/*
 * Gives the cell names as bare field words, with no prefix or suffix. ColumnNames in this
 * namespace puts "Col" in front of these same strings, so "ShiharaiUchiwake3" here pairs with
 * "ColShiharaiUchiwake3" there.
 */
namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// Several values differ from their member names: SyohizeiTo is "Syohizei", ZeikomiShire is
    /// "ZeikomiShiredaka", UchiSyohizeiTo is "UchizeiTo", and Shiharaisaki is "ShiharaisakiKey".
    /// FormatCellNames and TextFileItemNames spell the same fields differently, for example
    /// "SyohizeiTo" and "ZeikomiShire". Members with equal names in these classes therefore do not
    /// hold equal strings, and one class cannot stand in for another.
    /// </summary>
    static class CellNames
    {
        /// <summary>支払先</summary>
        internal const string Shiharaisaki = "ShiharaisakiKey";

        /// <summary>繰越残高</summary>
        internal const string KurikoshiZandaka = "KurikoshiZandaka";

        /// <summary>支払内訳１</summary>
        internal const string ShiharaiUchiwake1 = "ShiharaiUchiwake1";

        /// <summary>支払内訳２</summary>
        internal const string ShiharaiUchiwake2 = "ShiharaiUchiwake2";

        /// <summary>支払内訳３</summary>
        internal const string ShiharaiUchiwake3 = "ShiharaiUchiwake3";

        /// <summary>支払内訳４</summary>
        internal const string ShiharaiUchiwake4 = "ShiharaiUchiwake4";

        /// <summary>支払内訳５</summary>
        internal const string ShiharaiUchiwake5 = "ShiharaiUchiwake5";

        /// <summary>支払内訳６</summary>
        internal const string ShiharaiUchiwake6 = "ShiharaiUchiwake6";

        /// <summary>支払内訳７</summary>
        internal const string ShiharaiUchiwake7 = "ShiharaiUchiwake7";

        /// <summary>支払内訳８</summary>
        internal const string ShiharaiUchiwake8 = "ShiharaiUchiwake8";

        /// <summary>支払合計</summary>
        internal const string ShiharaiGokei = "ShiharaiGokei";

        /// <summary>未払残高</summary>
        internal const string MibaraiZandaka = "MibaraiZandaka";

        /// <summary>仕入高</summary>
        internal const string Shiredaka = "Shiredaka";

        /// <summary>消費税等</summary>
        internal const string SyohizeiTo = "Syohizei";

        /// <summary>税込仕入高</summary>
        internal const string ZeikomiShire = "ZeikomiShiredaka";

        /// <summary>内消費税等</summary>
        internal const string UchiSyohizeiTo = "UchizeiTo";

        /// <summary>差引残高</summary>
        internal const string SashihikiZandaka = "SashihikiZandaka";

        /// <summary>手形残高</summary>
        internal const string TegataZandaka = "TegataZandaka";

        /// <summary>未払債務</summary>
        internal const string MibaraiSaimu = "MibaraiSaimu";
    }
}

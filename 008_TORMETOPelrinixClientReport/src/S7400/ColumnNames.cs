/*
 * Builds nineteen column names, one for each CellNames member and in the same order. Each is the
 * private prefix "Col" joined to the same string that CellNames holds. For example,
 * KurikoshiZandaka resolves to "ColKurikoshiZandaka", and ShiharaiUchiwake8 resolves to
 * "ColShiharaiUchiwake8".
 */
namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// 帳票コントロールを取得するためのコントロール名定義クラス
    /// </summary>
    static class ColumnNames
    {
        /// <summary>
        /// Every member is a const concatenation, so the full strings are fixed at compile time.
        /// ZeikomiShire becomes "ColZeikomiShiredaka" and UchiSyohizeiTo becomes "ColUchizeiTo",
        /// following CellNames' spelling rather than the member names. Changing this prefix renames
        /// all nineteen columns, while CellNames stays as it is. Any code that pairs a column with
        /// its cell by adding or stripping "Col" would then stop matching.
        /// </summary>
        private const string Prefix = "Col";

        /// <summary>支払先</summary>
        internal const string Shiharaisaki = Prefix + "ShiharaisakiKey";

        /// <summary>繰越残高</summary>
        internal const string KurikoshiZandaka = Prefix + "KurikoshiZandaka";

        /// <summary>支払内訳１</summary>
        internal const string ShiharaiUchiwake1 = Prefix + "ShiharaiUchiwake1";

        /// <summary>支払内訳２</summary>
        internal const string ShiharaiUchiwake2 = Prefix + "ShiharaiUchiwake2";

        /// <summary>支払内訳３</summary>
        internal const string ShiharaiUchiwake3 = Prefix + "ShiharaiUchiwake3";

        /// <summary>支払内訳４</summary>
        internal const string ShiharaiUchiwake4 = Prefix + "ShiharaiUchiwake4";

        /// <summary>支払内訳５</summary>
        internal const string ShiharaiUchiwake5 = Prefix + "ShiharaiUchiwake5";

        /// <summary>支払内訳６</summary>
        internal const string ShiharaiUchiwake6 = Prefix + "ShiharaiUchiwake6";

        /// <summary>支払内訳７</summary>
        internal const string ShiharaiUchiwake7 = Prefix + "ShiharaiUchiwake7";

        /// <summary>支払内訳８</summary>
        internal const string ShiharaiUchiwake8 = Prefix + "ShiharaiUchiwake8";

        /// <summary>支払合計</summary>
        internal const string ShiharaiGokei = Prefix + "ShiharaiGokei";

        /// <summary>未払残高</summary>
        internal const string MibaraiZandaka = Prefix + "MibaraiZandaka";

        /// <summary>仕入高</summary>
        internal const string Shiredaka = Prefix + "Shiredaka";

        /// <summary>消費税等</summary>
        internal const string SyohizeiTo = Prefix + "Syohizei";

        /// <summary>税込仕入高</summary>
        internal const string ZeikomiShire = Prefix + "ZeikomiShiredaka";

        /// <summary>内消費税等</summary>
        internal const string UchiSyohizeiTo = Prefix + "UchizeiTo";

        /// <summary>差引残高</summary>
        internal const string SashihikiZandaka = Prefix + "SashihikiZandaka";

        /// <summary>手形残高</summary>
        internal const string TegataZandaka = Prefix + "TegataZandaka";

        /// <summary>未払債務</summary>
        internal const string MibaraiSaimu = Prefix + "MibaraiSaimu";
    }
}

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// Names of the cells in the print format. They differ from CellNames for some of the same
    /// items: here SyohizeiTo is "SyohizeiTo", not "Syohizei", ZeikomiShire is "ZeikomiShire", not
    /// "ZeikomiShiredaka", UchiSyohizeiTo is "UchiSyohizeiTo", not "UchizeiTo", and there is no
    /// "Key" in the Shiharaisaki name. So a value from one class cannot stand in for the same item
    /// in the other. The Caption constant is private and no value shown here is built from it;
    /// every caption name is written out in full, e.g. "ShiharaiUchiwake1Caption". The eight
    /// ShiharaiUchiwake names run 1 to 8 and match the eight entries in CellNames and
    /// TextFileItemNames. Adding a ninth breakdown means adding it in all three places.
    /// KurikoshiZandaka, ShiharaiGokei, MibaraiZandaka and Shiredaka carry the same string here as
    /// in CellNames.
    /// </summary>
    static class FormatCellNames
    {
        /// <summary>
        /// キャプション共通名称
        /// </summary>
        private const string Caption = "Caption";

        /// <summary>
        /// 番号、支払先
        /// </summary>
        internal const string Title = "Title";

        /// <summary>
        /// 工程
        /// </summary>
        internal const string Key1Title = "Key1Title";

        /// <summary>
        /// 消費税等参照先１
        /// </summary>
        internal const string TitleOther = "TitleOther";

        /// <summary>
        /// 仕入高キャプション２
        /// </summary>
        internal const string ShiredakaCaption2 = "ShiredakaCaption2";

        /// <summary>
        /// 消費税等キャプション２
        /// </summary>
        internal const string SyohizeiToCaption2 = "SyohizeiToCaption2";

        /// <summary>
        /// 差引残高キャプション２
        /// </summary>
        internal const string SashihikiZandakaCaption2 = "SashihikiZandakaCaption2";

        /// <summary>
        /// 支払内訳１キャプション
        /// </summary>
        internal const string ShiharaiUchiwake1Caption = "ShiharaiUchiwake1Caption";

        /// <summary>
        /// 支払内訳２キャプション
        /// </summary>
        internal const string ShiharaiUchiwake2Caption = "ShiharaiUchiwake2Caption";

        /// <summary>
        /// 支払内訳３キャプション
        /// </summary>
        internal const string ShiharaiUchiwake3Caption = "ShiharaiUchiwake3Caption";

        /// <summary>
        /// 支払内訳４キャプション
        /// </summary>
        internal const string ShiharaiUchiwake4Caption = "ShiharaiUchiwake4Caption";

        /// <summary>
        /// 支払内訳５キャプション
        /// </summary>
        internal const string ShiharaiUchiwake5Caption = "ShiharaiUchiwake5Caption";

        /// <summary>
        /// 支払内訳６キャプション
        /// </summary>
        internal const string ShiharaiUchiwake6Caption = "ShiharaiUchiwake6Caption";

        /// <summary>
        /// 支払内訳７キャプション
        /// </summary>
        internal const string ShiharaiUchiwake7Caption = "ShiharaiUchiwake7Caption";

        /// <summary>
        /// 支払内訳８キャプション
        /// </summary>
        internal const string ShiharaiUchiwake8Caption = "ShiharaiUchiwake8Caption";

        /// <summary>
        /// 手形残高キャプション
        /// </summary>
        internal const string TegataZandakaCaption = "TegataZandakaCaption";

        /// <summary>
        /// 繰越残高
        /// </summary>
        internal const string KurikoshiZandaka = "KurikoshiZandaka";

        /// <summary>
        /// 支払内訳１
        /// </summary>
        internal const string ShiharaiUchiwake1 = "ShiharaiUchiwake1";

        /// <summary>
        /// 支払内訳２
        /// </summary>
        internal const string ShiharaiUchiwake2 = "ShiharaiUchiwake2";

        /// <summary>
        /// 支払内訳３
        /// </summary>
        internal const string ShiharaiUchiwake3 = "ShiharaiUchiwake3";

        /// <summary>
        /// 支払内訳４
        /// </summary>
        internal const string ShiharaiUchiwake4 = "ShiharaiUchiwake4";

        /// <summary>
        /// 支払内訳５
        /// </summary>
        internal const string ShiharaiUchiwake5 = "ShiharaiUchiwake5";

        /// <summary>
        /// 支払内訳６
        /// </summary>
        internal const string ShiharaiUchiwake6 = "ShiharaiUchiwake6";

        /// <summary>
        /// 支払内訳７
        /// </summary>
        internal const string ShiharaiUchiwake7 = "ShiharaiUchiwake7";

        /// <summary>
        /// 支払内訳８
        /// </summary>
        internal const string ShiharaiUchiwake8 = "ShiharaiUchiwake8";

        /// <summary>
        /// 支払合計
        /// </summary>
        internal const string ShiharaiGokei = "ShiharaiGokei";

        /// <summary>
        /// 未払残高
        /// </summary>
        internal const string MibaraiZandaka = "MibaraiZandaka";

        /// <summary>
        /// 仕入高
        /// </summary>
        internal const string Shiredaka = "Shiredaka";

        /// <summary>
        /// 税内訳キャプション
        /// </summary>
        internal const string ZeiUchiwakeCaption = "ZeiUchiwakeCaption";

        /// <summary>
        /// 消費税等
        /// </summary>
        internal const string SyohizeiTo = "SyohizeiTo";

        /// <summary>
        /// 税込仕入高
        /// </summary>
        internal const string ZeikomiShire = "ZeikomiShire";

        /// <summary>
        /// 内消費税等
        /// </summary>
        internal const string UchiSyohizeiTo = "UchiSyohizeiTo";

        /// <summary>
        /// 差引残高
        /// </summary>
        internal const string SashihikiZandaka = "SashihikiZandaka";

        /// <summary>
        /// 手形残高
        /// </summary>
        internal const string TegataZandaka = "TegataZandaka";

        /// <summary>
        /// 未払債務
        /// </summary>
        internal const string MibaraiSaimu = "MibaraiSaimu";
    }
}

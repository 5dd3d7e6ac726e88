namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>テキストファイル項目名一覧</summary>
    static class TextFileItemNames
    {
        /// <summary>工程コード</summary>
        internal const string Key1Code = "Key1Code";

        /// <summary>工程名（カナ）</summary>
        internal const string Key1Mei1 = "Key1Mei1";

        /// <summary>キー2コード</summary>
        internal const string Key2Code = "Key2Code";

        /// <summary>キー2名（カナ）</summary>
        internal const string Key2Mei1 = "Key2Mei1";

        /// <summary>データ区分</summary>
        internal const string DataKubun = "DataKubun";

        /// <summary>支払先コード</summary>
        internal const string ShiharaisakiCode = "ShiresakiCode";

        /// <summary>支払先名（カナ）</summary>
        internal const string ShiharaisakiMei1 = "ShiresakiMei1";

        /// <summary>支払先名（漢字）</summary>
        internal const string ShiharaisakiMei2 = "ShiresakiMei2";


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
        internal const string SyohizeiTo = "SyohizeiTo";

        /// <summary>税込仕入高</summary>
        internal const string ZeikomiShire = "ZeikomiShire";

        /// <summary>内消費税等</summary>
        internal const string UchiSyohizeiTo = "UchiSyohizeiTo";

        /// <summary>差引残高</summary>
        internal const string SashihikiZandaka = "SashihikiZandaka";

        /// <summary>手形残高</summary>
        internal const string TegataZandaka = "TegataZandaka";

        /// <summary>未払債務</summary>
        internal const string MibaraiSaimu = "MibaraiSaimu";
    }
}

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// ページヘッダの帳票名に使用する定義名のリスト
    /// </summary>
    static class TableHeaderCaptionNames
    {
        /// <summary>支払先</summary>
        internal const string Shiharaisaki = "支払先";

        /// <summary>繰越残高</summary>
        internal const string KurikoshiZandaka = "繰越残高";

        /// <summary>支払合計</summary>
        internal const string ShiharaiGokei = "支払合計";

        /// <summary>未払残高</summary>
        internal const string MibaraiZandaka = "未払残高";

        /// <summary>税抜仕入等</summary>
        internal const string Shiredaka = "税抜仕入等";

        /// <summary>消費税等</summary>
        internal const string SyohizeiTo = "消費税等";

        /// <summary>税込仕入等</summary>
        internal const string ZeikomiShire = "税込仕入等";

        ///<summary>内消費税等</summary>
        internal const string UchiSyohizeiTo = "内消費税等";

        /// <summary>差引残高</summary>
        internal const string SashihikiZandaka = "差引残高";

        /// <summary>未払債務</summary>
        internal const string MibaraiSaimu = "未払債務";
    }
}

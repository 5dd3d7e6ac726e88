namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// 出力帳票のセル名前
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// セル名：キー１キャブション
        /// </summary>
        public const string Key1Caption = "Key1Caption";
        /// <summary>
        /// セル名：キー１
        /// </summary>
        public const string Key1 = "Key1";
        /// <summary>
        /// セル名：キー１名称１
        /// </summary>
        public const string Key1Mei1 = "Key1Mei1";
        /// <summary>
        /// セル名：キー１名称２
        /// </summary>
        public const string Key1Mei2 = "Key1Mei2";
        /// <summary>
        /// セル名：キー２
        /// </summary>
        public const string Key2 = "Key2";
        /// <summary>
        /// セル名：キー２名称１
        /// </summary>
        public const string Key2Mei1 = "Key2Mei1";
        /// <summary>
        /// セル名：キー２名称２
        /// </summary>
        public const string Key2Mei2 = "Key2Mei2";
        /// <summary>
        /// セル名：キー３
        /// </summary>
        public const string Key3 = "Key3";
        /// <summary>
        /// セル名：金額
        /// </summary>
        public const string Kingaku = "Kingaku";
        /// <summary>
        /// セル名：実入数
        /// </summary>
        public const string Syukasu = "Syukasu";
    }

    /// <summary>
    /// 出力帳票の列名前
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// 列名：キー 3
        /// </summary>
        public const string Key3 = "Colkey3";
        /// <summary>
        /// 列名：金額
        /// </summary>
        public const string Kingaku = "ColKingaku";
        /// <summary>
        /// 列名：出荷数
        /// </summary>
        public const string Syukasu = "ColSyukasu";
    }

    /// <summary>
    /// デザインファイル行タイプ
    /// </summary>
    internal static class DesignFileRowType
    {
        /// <summary>
        /// キー２キャプション用の行
        /// </summary>
        public const string RowKey2 = "RowKey2";

        /// <summary>
        /// キー２キャプション用の行（3行印字）
        /// </summary>
        public const string RowKey2_3Line = "RowKey2_3Line";

        /// <summary>
        /// 行印字用の行
        /// </summary>
        public const string RowDefault = "RowDefault";

        /// <summary>
        /// 行印字用の行(製品名(補助)がある場合)
        /// </summary>
        public const string RowDefault_Syohin = "RowDefault_Syohin";

        /// <summary>
        /// 製品名(補助)印字用の行
        /// </summary>
        public const string RowSyohinMei2 = "RowSyohinMei2";

        /// <summary>
        /// 規格・型番印字用の行
        /// </summary>
        public const string RowKikakuKataban = "RowKikakuKataban";

        /// <summary>
        /// 行印字用の行（3行印字）
        /// </summary>
        public const string RowDefault_3Line = "RowDefault_3Line";

        /// <summary>
        /// キー２計用の行
        /// </summary>
        public const string RowKey2Total = "RowKey2Total";

        /// <summary>
        /// キー２計用の行（3行印字）
        /// </summary>
        public const string RowKey2Total_3Line = "RowKey2Total_3Line";

        /// <summary>
        /// キー１計用の行
        /// </summary>
        public const string RowKey1Total = "RowKey1Total";

        /// <summary>
        /// キー１計用の行（3行印字）
        /// </summary>
        public const string RowKey1Total_3Line = "RowKey1Total_3Line";

        /// <summary>
        /// 期間計用の行
        /// </summary>
        public const string RowKikanTotal = "RowKikanTotal";

        /// <summary>
        /// 期間計用の行（3行印字）
        /// </summary>
        public const string RowKikanTotal_3Line = "RowKikanTotal_3Line";
    }

    /// <summary>
    /// キー１計行１のセル名
    /// </summary>
    internal static class KeiRow1CellNames
    {
        /// <summary>
        /// キャプション
        /// </summary>
        public const string Caption = "KeiRow1Caption";
        /// <summary>
        /// 金額
        /// </summary>
        public const string Kingaku = "KeiRow1Kingaku";
        /// <summary>
        /// 出荷数
        /// </summary>
        public const string Syukasu = "KeiRow1Syukasu";
    }

    /// <summary>
    /// キー１計行２のセル名
    /// </summary>
    internal static class KeiRow2CellNames
    {
        /// <summary>
        /// 金額
        /// </summary>
        public const string Kingaku = "KeiRow2Kingaku";
        /// <summary>
        /// 出荷数
        /// </summary>
        public const string Syukasu = "KeiRow2Syukasu";
    }
}

namespace TORMETO.Pelrinix.Client.Report.S3300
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
        /// セル名：発注金額
        /// </summary>
        public const string HachuKingaku = "HachuKingaku";
        /// <summary>
        /// セル名：発注残高
        /// </summary>
        public const string HachuZandaka = "HachuZandaka";
        /// <summary>
        /// セル名：消費税
        /// </summary>
        public const string Zei = "Zei";
        /// <summary>
        /// セル名：製品品目1
        /// </summary>
        public const string SKomoku1 = "SKomoku1";
        /// <summary>
        /// セル名：製品品目2
        /// </summary>
        public const string SKomoku2 = "SKomoku2";
        /// <summary>
        /// セル名：製品品目3
        /// </summary>
        public const string SKomoku3 = "SKomoku3";
        /// <summary>
        /// セル名：仕入品目1
        /// </summary>
        public const string RKomoku1 = "RKomoku1";
        /// <summary>
        /// セル名：仕入品目2
        /// </summary>
        public const string RKomoku2 = "RKomoku2";
        /// <summary>
        /// セル名：仕入品目3
        /// </summary>
        public const string RKomoku3 = "RKomoku3";
        /// <summary>
        /// セル名：発注数
        /// </summary>
        public const string Hachusu = "Hachusu";
        /// <summary>
        /// セル名：入数
        /// </summary>
        public const string Nyukasu = "Nyukasu";
        /// <summary>
        /// セル名：注文残数
        /// </summary>
        public const string HachuZansu = "HachuZansu";
    }

    /// <summary>
    /// 出力帳票の列名前
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Prefix for the column names built by concatenation; Key3 is spelled out as "Colkey3"
        /// with a lowercase k, so it neither follows this prefix nor matches its casing.
        /// </summary>
        private const string ColCap = "Col";

        /// <summary>
        /// 列名：キー 3
        /// </summary>
        public const string Key3 = "Colkey3";
        /// <summary>
        /// 列名：発注金額
        /// </summary>
        public const string HachuKingaku = ColCap + "HachuKingaku";
        /// <summary>
        /// 列名：発注残高
        /// </summary>
        public const string HachuZandaka = ColCap + "HachuZandaka";
        /// <summary>
        /// 列名：消費税
        /// </summary>
        public const string Zei = ColCap + "Syohizei";
        /// <summary>
        /// 列名：製品品目1
        /// </summary>
        public const string SKomoku1 = ColCap + "SyohinKomoku1";
        /// <summary>
        /// 列名：製品品目2
        /// </summary>
        public const string SKomoku2 = ColCap + "SyohinKomoku2";
        /// <summary>
        /// 列名：製品品目3
        /// </summary>
        public const string SKomoku3 = ColCap + "SyohinKomoku3";
        /// <summary>
        /// 列名：仕入品目1
        /// </summary>
        public const string RKomoku1 = ColCap + "ShireKomoku1";
        /// <summary>
        /// 列名：仕入品目2
        /// </summary>
        public const string RKomoku2 = ColCap + "ShireKomoku2";
        /// <summary>
        /// 列名：仕入品目3
        /// </summary>
        public const string RKomoku3 = ColCap + "ShireKomoku3";
        /// <summary>
        /// 列名：発注数
        /// </summary>
        public const string Hachusu = ColCap + "Hachusu";
        /// <summary>
        /// 列名：入数
        /// </summary>
        public const string Nyukasu = ColCap + "Nyukasu";
        /// <summary>
        /// 列名：注文残数
        /// </summary>
        public const string HachuZansu = ColCap + "HachuZansu";
    }

    /// <summary>
    /// 書式タイプ
    /// </summary>
    internal static class FormatRowType
    {
        /// <summary>
        /// 書式タイプ：通常行
        /// </summary>
        public const string Nomal = "Default";
        /// <summary>
        /// 書式タイプ：キー２印字行
        /// </summary>
        public const string Key2Title = "Key2Title";
        /// <summary>
        /// 書式タイプ：キー２計印字行
        /// </summary>
        public const string Key2Total = "Key2Total";
        /// <summary>
        /// 書式タイプ：キー１計印字行
        /// </summary>
        public const string Key1Total = "Key1Total";
        /// <summary>
        /// 書式タイプ：総計印字行
        /// </summary>
        public const string Total = "Total";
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
        /// 発注金額
        /// </summary>
        public const string HachuKingaku = "KeiRow1HachuKingaku";
        /// <summary>
        /// 発注残高
        /// </summary>
        public const string HachuZandaka = "KeiRow1HachuZandaka";
        /// <summary>
        /// 消費税
        /// </summary>
        public const string Zei = "KeiRow1Zei";
        /// <summary>
        /// 製品品目1
        /// </summary>
        public const string SKomoku1 = "KeiRow1SKomoku1";
        /// <summary>
        /// 製品品目2
        /// </summary>
        public const string SKomoku2 = "KeiRow1SKomoku2";
        /// <summary>
        /// 製品品目3
        /// </summary>
        public const string SKomoku3 = "KeiRow1SKomoku3";
        /// <summary>
        /// 仕入品目1
        /// </summary>
        public const string RKomoku1 = "KeiRow1RKomoku1";
        /// <summary>
        /// 仕入品目2
        /// </summary>
        public const string RKomoku2 = "KeiRow1RKomoku2";
        /// <summary>
        /// 仕入品目3
        /// </summary>
        public const string RKomoku3 = "KeiRow1RKomoku3";
        /// <summary>
        /// 発注数
        /// </summary>
        public const string Hachusu = "KeiRow1Hachusu";
        /// <summary>
        /// 入数
        /// </summary>
        public const string Nyukasu = "KeiRow1Nyukasu";
        /// <summary>
        /// 注文残数1
        /// </summary>
        public const string HachuZansu = "KeiRow1SHachuZansu";
    }

    /// <summary>
    /// キー１計行２のセル名
    /// </summary>
    internal static class KeiRow2CellNames
    {
        /// <summary>
        /// 発注金額
        /// </summary>
        public const string HachuKingaku = "KeiRow2HachuKingaku";
        /// <summary>
        /// 発注残高
        /// </summary>
        public const string HachuZandaka = "KeiRow2HachuZandaka";
        /// <summary>
        /// 消費税
        /// </summary>
        public const string Zei = "KeiRow2Zei";
        /// <summary>
        /// 製品品目1
        /// </summary>
        public const string SKomoku1 = "KeiRow2SKomoku1";
        /// <summary>
        /// 製品品目2
        /// </summary>
        public const string SKomoku2 = "KeiRow2SKomoku2";
        /// <summary>
        /// 製品品目3
        /// </summary>
        public const string SKomoku3 = "KeiRow2SKomoku3";
        /// <summary>
        /// 仕入品目1
        /// </summary>
        public const string RKomoku1 = "KeiRow2RKomoku1";
        /// <summary>
        /// 仕入品目2
        /// </summary>
        public const string RKomoku2 = "KeiRow2RKomoku2";
        /// <summary>
        /// 仕入品目3
        /// </summary>
        public const string RKomoku3 = "KeiRow2RKomoku3";
        /// <summary>
        /// 発注数
        /// </summary>
        public const string Hachusu = "KeiRow2Hachusu";
        /// <summary>
        /// 入数
        /// </summary>
        public const string Nyukasu = "KeiRow2Nyukasu";
        /// <summary>
        /// 注文残数2
        /// </summary>
        public const string HachuZansu = "KeiRow2HachuZansu";
    }
}

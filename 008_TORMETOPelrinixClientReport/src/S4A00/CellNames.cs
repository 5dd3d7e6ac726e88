/*
 * Gathers, as string constants, the cell names of the S4A00 layout, one per printed field. Every
 * value except Key2Mei is the member name followed by "Cell", so ShireNo gives "ShireNoCell".
 * Key2Mei adds "_KOTEI" after "Cell". Most members share their names with ColumnNames and
 * FootRowCellNames in this namespace, which wrap the same field in other prefixes and suffixes.
 */
namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// Static with no access modifier, so it is internal: the constants can be read from this
    /// assembly and the class cannot be instantiated.
    /// </summary>
    static class CellNames
    {
        /// <summary>
        /// The one exception to the member-name-plus-"Cell" rule: the literal is
        /// "Key2MeiCell_KOTEI", so code that builds a cell name by appending "Cell" to a member
        /// name would not produce it.
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";
        // 受領日
        internal const string Shirebi = "ShirebiCell";
        // 受領番号
        internal const string ShireNo = "ShireNoCell";
        // 区
        internal const string Ku = "KuCell";
        // 明
        internal const string Meisho = "MeishoCell";
        // 伝区
        internal const string Denku = "DenkuCell";
        // 生産日
        internal const string Seisanbi = "SeisanbiCell";
        // 注文番号
        internal const string ChumonNo = "ChumonNoCell";
        // SH・注
        internal const string ShireNo2 = "ShireNo2Cell";
        // 部門
        internal const string Bumon = "BumonCell";
        // 担当者
        internal const string Tantosya = "TantosyaCell";
        // 倉庫
        internal const string Soko = "SokoCell";
        // 単区
        internal const string TaniKubun = "TaniKubunCell";
        // 入数
        internal const string Irisu = "IrisuCell";
        // 箱数
        internal const string Hakosu = "HakosuCell";
        // 数量
        internal const string Suryo = "SuryoCell";
        // 単位
        internal const string Tani = "TaniCell";
        // 単区１数量
        internal const string TaniKubun1Suryo = "TaniKubun1SuryoCell";
        // 単区１単位
        internal const string TaniKubun1Tani = "TaniKubun1TaniCell";
        // 単価
        internal const string Tanka = "TankaCell";
        // 受領金額
        internal const string ShireKingaku = "ShireKingakuCell";
        // 税率
        internal const string ZeiRitsu = "ZeiRitsuCell";
        // 消費税
        internal const string Syohizei = "SyohizeiCell";
        // 品項目１
        internal const string SyohinKomoku1 = "SyohinKomoku1Cell";
        // 品項目２
        internal const string SyohinKomoku2 = "SyohinKomoku2Cell";
        // 品項目３
        internal const string SyohinKomoku3 = "SyohinKomoku3Cell";
        // 受項目１
        internal const string ShireKomoku1 = "ShireKomoku1Cell";
        // 受項目２
        internal const string ShireKomoku2 = "ShireKomoku2Cell";
        // 受項目３
        internal const string ShireKomoku3 = "ShireKomoku3Cell";
        // 備考
        internal const string Biko = "BikoCell";
        // 品名・仕様書番号
        internal const string SyohinMei2 = "SyohinMei2Cell";
        // 企画型番
        internal const string Kikaku = "KikakuCell";
        // 色
        internal const string Color = "ColorCell";
        // サイズ
        internal const string Size = "SizeCell";
        // ロット番号
        internal const string LotNo = "LotNoCell";
        // ロット有効期限
        internal const string LotYukoKigen = "LotYukoKigenCell";
    }
}

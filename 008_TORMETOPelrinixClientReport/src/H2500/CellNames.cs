/*
 * Detail-row cell names for the H2500 report; every value is the stem plus "Cell" except Key2Mei.
 * FootRowCellNames reuses most of these exact strings, so the detail and footer constants for an
 * item often hold the same name. ColumnNames holds the column counterpart of each item.
 * Mitsumoribi, MitsumoriNo and Meisho exist only here and have no column or footer entry.
 */
namespace TORMETO.Pelrinix.Client.Report.H2500
{
    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// Carries the "_KOTEI" suffix; the footer set uses "KoteiCell" and the column set
        /// "KoteiColumn" for this item.
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";          // 工程名
        internal const string Mitsumoribi = "MitsumoribiCell";            // 見積日
        internal const string MitsumoriNo = "MitsumoriNoCell";        // 見積番号
        /// <summary>
        /// Spelled with a capital K here, unlike H2400's "keteibiCell".
        /// </summary>
        internal const string Keteibi = "KeteibiCell";        // 確定日
        internal const string Meisho = "MeishoCell";              // 件名
        internal const string MitsumoriNo2 = "MitsumoriNo2Cell";        // 見積番号２
        internal const string BumonCode = "BumonCodeCell";        // 部門
        internal const string TantousyaCode = "TantousyaCodeCell";        // 担当者
        internal const string TaniKubun = "TaniKubunCell";        // 単位区分
        internal const string SokoCode = "SokoCodeCell";        // 場所
        internal const string Irisu = "IrisuCell";        // 入数
        internal const string Hakosu = "HakosuCell";        // 箱数
        internal const string Suryo = "SuryoCell";        // 数量
        internal const string Tani = "TaniCell";        // 単位
        /// <summary>
        /// These two members have the same value in FootRowCellNames, and "Col"-prefixed
        /// counterparts in ColumnNames.
        /// </summary>
        internal const string TaniKubun1Suryo = "TaniKubun1SuryoCell";
        internal const string TaniKubun1Tani = "TaniKubun1TaniCell";
        internal const string Tanka = "TankaCell";         //単価
        /// <summary>
        /// The cell value has no "_ZeikomiMark" part, while the matching column value does.
        /// </summary>
        internal const string MitsumoriKingaku = "MitsumoriKingakuCell";      // 見積金額
        internal const string ZeiRitsu = "ZeiRitsuCell";             //消費税率
        internal const string Syohizei = "SyohizeiCell";             // 消費税
        internal const string HyojunKakaku = "HyojunKakakuCell";         // 標準価格
        internal const string Genka = "GenkaCell";      // 原価
        /// <summary>
        /// As with ZeiRitsu, the cell value is plain, while the column value adds a
        /// "_KeigenZeiRitsuMark" suffix.
        /// </summary>
        internal const string GenkaZeiRitsu = "GenkaZeiRitsuCell";  // 原価税率
        internal const string Ararieki = "ArariekiCell";                   // 粗利益
        internal const string Riekiritsu = "RiekiritsuCell";         // 利益率
        internal const string BaiTanka = "BaiTankaCell";              // 売上単価
        internal const string BaikaKingaku = "BaikaKingakuCell";          // 売価金額
        /// <summary>
        /// The three SyohinKomoku and three UriageKomoku cells map one to one onto the
        /// "Col"-prefixed columns with the same stems.
        /// </summary>
        internal const string SyohinKomoku1 = "SyohinKomoku1Cell";
        internal const string SyohinKomoku2 = "SyohinKomoku2Cell";
        internal const string SyohinKomoku3 = "SyohinKomoku3Cell";
        internal const string UriageKomoku1 = "UriageKomoku1Cell";
        internal const string UriageKomoku2 = "UriageKomoku2Cell";
        internal const string UriageKomoku3 = "UriageKomoku3Cell";
        internal const string Biko = "BikoCell";              // 備考

        /// <summary>
        /// These four items are listed apart from the rest, in a different order than in
        /// ColumnNames, where SyohinMei2 comes before Kikaku.
        /// </summary>
        internal const string Kikaku = "KikakuCell";          // 規格名
        internal const string SyohinMei2 = "SyohinMei2Cell"; // 商品名２
        internal const string Color = "ColorCell";            // カラー
        internal const string Size = "SizeCell";              // サイズ


    }
}

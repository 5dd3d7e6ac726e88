/*
 * Names the footer cells of the S4A00 layout, one string constant per footer field. Every value,
 * Kotei included, is the member name followed by "RowCell", so Suryo gives "SuryoRowCell". The
 * members match those of ColumnNames in this namespace one for one, except the two Mark columns,
 * which have no footer cell. A column and its footer cell can therefore be paired by member name.
 */
using TORMETO.Controls.OaPrClCell;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>フッターにあるセル名</summary>
    static class FootRowCellNames
    {
        /// <summary>
        /// Kotei appears here and in ColumnNames but has no member in CellNames, so pairing by
        /// member name has nothing to find for it on the cell side.
        /// </summary>
        internal const string Kotei = "KoteiRowCell";     // 工程
        // 伝区
        internal const string Denku = "DenkuRowCell";
        // 生産日
        internal const string Seisanbi = "SeisanbiRowCell";
        // 注文番号
        internal const string ChumonNo = "ChumonNoRowCell";
        // SH・注
        internal const string ShireNo2 = "ShireNo2RowCell";
        // 部門
        internal const string Bumon = "BumonRowCell";
        // 担当者
        internal const string Tantosya = "TantosyaRowCell";
        // 倉庫
        internal const string Soko = "SokoRowCell";
        // 単区
        internal const string TaniKubun = "TaniKubunRowCell";
        // 入数
        internal const string Irisu = "IrisuRowCell";
        // 箱数
        internal const string Hakosu = "HakosuRowCell";
        // 数量
        internal const string Suryo = "SuryoRowCell";
        // 単位
        internal const string Tani = "TaniRowCell";
        // 単区１数量
        internal const string TaniKubun1Suryo = "TaniKubun1SuryoRowCell";
        // 単区１単位
        internal const string TaniKubun1Tani = "TaniKubun1TaniRowCell";
        // 単価
        internal const string Tanka = "TankaRowCell";
        // 受領金額
        internal const string ShireKingaku = "ShireKingakuRowCell";
        // 税率
        internal const string ZeiRitsu = "ZeiRitsuRowCell";
        // 消費税
        internal const string Syohizei = "SyohizeiRowCell";
        // 品項目１
        internal const string SyohinKomoku1 = "SyohinKomoku1RowCell";
        // 品項目２
        internal const string SyohinKomoku2 = "SyohinKomoku2RowCell";
        // 品項目３
        internal const string SyohinKomoku3 = "SyohinKomoku3RowCell";
        // 受項目１
        internal const string ShireKomoku1 = "ShireKomoku1RowCell";
        // 受項目２
        internal const string ShireKomoku2 = "ShireKomoku2RowCell";
        // 受項目３
        internal const string ShireKomoku3 = "ShireKomoku3RowCell";
        // 備考
        internal const string Biko = "BikoRowCell";
        // 品名・仕様書番号
        internal const string SyohinMei2 = "SyohinMei2RowCell";
        // 企画型番
        internal const string Kikaku = "KikakuRowCell";
        // 色
        internal const string Color = "ColorRowCell";
        // サイズ
        internal const string Size = "SizeRowCell";
        // ロット番号
        internal const string LotNo = "LotNoRowCell";
        // ロット有効期限
        internal const string LotYukoKigen = "LotYukoKigenRowCell";
    }
}

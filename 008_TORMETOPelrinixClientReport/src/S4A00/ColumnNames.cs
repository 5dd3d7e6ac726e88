/*
 * Lists the column names of the S4A00 layout as string constants. Most values are "Col" followed
 * by the member name, but several depart from that. Kotei is "KoteiColumn". The Bumon, Tantosya
 * and Soko columns end in "Code", and Tantosya is spelled "Tantousya" in its literal. ShireKingaku
 * and ZeiRitsu carry a mark suffix after an underscore. Look each literal up rather than deriving
 * it from the member name.
 */
namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// Has no counterparts for the Shirebi, ShireNo, Ku, Meisho and Key2Mei members of CellNames.
    /// It adds Kotei and the two Mark columns, which CellNames lacks.
    /// </summary>
    static class ColumnNames
    {
        /// <summary>
        /// Uses the suffix form; it is the only value here that does not begin with "Col".
        /// </summary>
        internal const string Kotei = "KoteiColumn";
        // 伝区
        internal const string Denku = "ColDenku";
        // 生産日
        internal const string Seisanbi = "ColSeisanbi";
        // 注文番号
        internal const string ChumonNo = "ColChumonNo";
        // SH・注
        internal const string ShireNo2 = "ColShireNo2";
        // 部門コード
        internal const string Bumon = "ColBumonCode";
        // 担当者コード
        internal const string Tantosya = "ColTantousyaCode";
        // 倉庫コード
        internal const string Soko = "ColSokoCode";
        // 単位区分
        internal const string TaniKubun = "ColTaniKubun";
        // 入数
        internal const string Irisu = "ColIrisu";
        // 箱数
        internal const string Hakosu = "ColHakosu";
        // 数量
        internal const string Suryo = "ColSuryo";
        // 単位コード
        internal const string Tani = "ColTani";
        // 単区１数量
        internal const string TaniKubun1Suryo = "ColTaniKubun1Suryo";
        // 単区１単位
        internal const string TaniKubun1Tani = "ColTaniKubun1Tani";
        // 単価
        internal const string Tanka = "ColTanka";
        // 受領金額
        internal const string ShireKingaku = "ColShireKingaku_ZeikomiMark";
        // 受領金額の内",税込み"
        internal const string ShireKingakuZeikomiMark = "ColShireKingakuZeikomiMark";
        // 税率
        internal const string ZeiRitsu = "ColZeiRitsu_KeigenZeiRitsuMark";
        // 税率の内税率
        internal const string ZeiRitsuMark = "ColZeiRitsuMark";
        // 消費税
        internal const string Syohizei = "ColSyohizei";
        // 品項目１
        internal const string SyohinKomoku1 = "ColSyohinKomoku1";
        // 品項目２
        internal const string SyohinKomoku2 = "ColSyohinKomoku2";
        // 品項目３
        internal const string SyohinKomoku3 = "ColSyohinKomoku3";
        // 受項目１
        internal const string ShireKomoku1 = "ColShireKomoku1";
        // 受項目２
        internal const string ShireKomoku2 = "ColShireKomoku2";
        // 受項目３
        internal const string ShireKomoku3 = "ColShireKomoku3";
        // 備考
        internal const string Biko = "ColBiko";
        // 品名・仕様書番号
        internal const string SyohinMei2 = "ColSyohinMei2";
        // 企画型番
        internal const string Kikaku = "ColKikaku";
        // 色
        internal const string Color = "ColColor";
        // サイズ
        internal const string Size = "ColSize";
        // ロット番号
        internal const string LotNo = "ColLotNo";
        // ロット有効期限
        internal const string LotYukoKigen = "ColLotYukoKigen";
    }
}

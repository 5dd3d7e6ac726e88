/*
 * Column names for the H2500 report. Most values are "Col" plus the cell stem, but Kotei uses
 * "KoteiColumn", and four money or tax items use an underscore-joined name with a mark suffix.
 * Each of those four also has a separate mark column, so a single item can span two columns. The
 * mark columns have no entries in CellNames or FootRowCellNames.
 */
namespace TORMETO.Pelrinix.Client.Report.H2500
{
    /// <summary>
    /// 列情報の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Private prefix used by only two values, ZeiRitsu and GenkaZeiRitsu; the others write
        /// "Col" out literally.
        /// </summary>
        private const string ColCap = "Col";
        internal const string Kotei = "KoteiColumn";            // 工程
        internal const string Keteibi = "ColKeteibi";            // 確定日
        internal const string MitsumoriNo2 = "ColMitsumoriNo2";            // 見積番号２
        internal const string BumonCode = "ColBumonCode";            // 部門
        internal const string TantousyaCode = "ColTantousyaCode";            // 担当者
        internal const string TaniKubun = "ColTaniKubun";            // 単位区分
        internal const string SokoCode = "ColSokoCode";            // 場所
        internal const string Irisu = "ColIrisu";            // 入数
        internal const string Hakosu = "ColHakosu";            // 箱数
        internal const string Suryo = "ColSuryo";            // 数量
        internal const string Tani = "ColTani";            // 単位
        internal const string TaniKubun1Suryo = "ColTaniKubun1Suryo";
        internal const string TaniKubun1Tani = "ColTaniKubun1Tani";
        internal const string Tanka = "ColTanka";            // 単価
        /// <summary>
        /// Combined name whose separate mark column follows; the pair is
        /// "ColMitsumoriKingaku_ZeikomiMark" and "ColMitsumoriKingakuZeikomiMark", differing only
        /// by the underscore.
        /// </summary>
        internal const string MitsumoriKingaku = "ColMitsumoriKingaku_ZeikomiMark";            // 得意先見積金額
        internal const string MitsumoriKingakuZeikomiMark = "ColMitsumoriKingakuZeikomiMark";
        /// <summary>
        /// ColCap + "ZeiRitsu_KeigenZeiRitsuMark" gives "ColZeiRitsu_KeigenZeiRitsuMark"; its
        /// separate mark column is "ColZeiRitsuMark".
        /// </summary>
        internal const string ZeiRitsu = ColCap + "ZeiRitsu_KeigenZeiRitsuMark";             //消費税率 + 軽減税率フラグ
        internal const string ZeiRitsuMark = "ColZeiRitsuMark";
        internal const string Syohizei = "ColSyohizei";             // 消費税
        internal const string HyojunKakaku = "ColHyojunKakaku";         // 標準価格
        /// <summary>
        /// Follows the MitsumoriKingaku pattern: combined "ColGenka_ZeikomiMark" and separate
        /// "ColGenkaZeikomiMark".
        /// </summary>
        internal const string Genka = "ColGenka_ZeikomiMark";                 // 原価
        internal const string GenkaZeikomiMark = "ColGenkaZeikomiMark";
        /// <summary>
        /// ColCap + "GenkaZeiRitsu_KeigenZeiRitsuMark" gives "ColGenkaZeiRitsu_KeigenZeiRitsuMark",
        /// paired with "ColGenkaZeiRitsuMark".
        /// </summary>
        internal const string GenkaZeiRitsu = ColCap + "GenkaZeiRitsu_KeigenZeiRitsuMark";          // 原価率 + 軽減フラグ
        internal const string GenkaZeiRitsuMark = "ColGenkaZeiRitsuMark";
        internal const string Ararieki = "ColArarieki";                   // 粗利益
        internal const string Riekiritsu = "ColRiekiritsu";         // 利益率
        internal const string BaiTanka = "ColBaiTanka";              // 売上単価
        internal const string BaikaKingaku = "ColBaikaKingaku";          // 売価金額
        internal const string SyohinKomoku1 = "ColSyohinKomoku1";
        internal const string SyohinKomoku2 = "ColSyohinKomoku2";
        internal const string SyohinKomoku3 = "ColSyohinKomoku3";
        internal const string UriageKomoku1 = "ColUriageKomoku1";
        internal const string UriageKomoku2 = "ColUriageKomoku2";
        internal const string UriageKomoku3 = "ColUriageKomoku3";
        internal const string Biko = "ColBiko";              // 備考

        /// <summary>
        /// The same four items as at the end of CellNames, with SyohinMei2 listed before Kikaku
        /// here.
        /// </summary>
        internal const string SyohinMei2 = "ColSyohinMei2";              // 商品名２
        internal const string Kikaku = "ColKikaku";             // 規格名
        internal const string Color = "ColColor";            // カラー
        internal const string Size = "ColSize";              // サイズ
    }
}

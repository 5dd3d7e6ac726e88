/*
 * Holds the name strings of the H4A00 report in three parallel lists: detail cell names, column
 * names and foot-row cell names, plus a default text height. The three lists share the identifiers
 * from Denku through NyukaMark, so the same identifier names the related entry in each list.
 * CellNames also has leading Key2Mei, Uriagebi, UriageNo, Ku and Meisho entries that neither other
 * list has. ColumnNames carries four Mark companions that the other lists lack, and its values
 * often differ from the identifier. All members are consts, so there is no state or call order.
 */
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    /// <summary>
    /// Most values are the identifier plus Cell, but not all: Key2Mei holds Key2MeiCell_KOTEI,
    /// while LotYukoKigen and NyukaMark hold their identifiers alone. Read a value here rather than
    /// building it from that pattern.
    /// </summary>
    internal static class CellNames
    {
        internal const string Key2Mei = "Key2MeiCell_KOTEI";
        internal const string Uriagebi = "UriagebiCell";
        internal const string UriageNo = "UriageNoCell";
        internal const string Ku = "KuCell";
        internal const string Meisho = "MeishoCell";
        internal const string Denku = "DenkuCell";
        internal const string Seikyubi = "SeikyubiCell";
        internal const string Mjno = "MjnoCell";
        internal const string UriageNo2 = "UriageNo2Cell";
        internal const string Bumon = "BumonCell";
        internal const string Tantosya = "TantosyaCell";
        internal const string Soko = "SokoCell";
        internal const string TaniKubun = "TaniKubunCell";
        internal const string LotNo = "LotNoCell";
        internal const string LotYukoKigen = "LotYukoKigen";
        internal const string Irisu = "IrisuCell";
        internal const string Hakosu = "HakosuCell";
        internal const string Suryo = "SuryoCell";
        internal const string Tani = "TaniCell";
        internal const string TaniKubun1Suryo = "TaniKubun1SuryoCell";
        internal const string TaniKubun1Tani = "TaniKubun1TaniCell";
        internal const string Tanka = "TankaCell";
        internal const string Uriage = "UriageCell";
        internal const string ZeiRitsu = "ZeiRitsuCell";
        internal const string Syohizei = "SyohizeiCell";
        internal const string HyojunKakaku = "HyojunKakakuCell";
        internal const string Genka = "GenkaCell";
        internal const string GenkaZeiRitsu = "GenkaZeiRitsuCell";
        internal const string Ararieki = "ArariekiCell";
        internal const string Riekiritsu = "RiekiritsuCell";
        internal const string BaiTanka = "BaiTankaCell";
        internal const string BaikaKingaku = "BaikaKingakuCell";
        internal const string SyohinKomoku1 = "SyohinKomoku1Cell";
        internal const string SyohinKomoku2 = "SyohinKomoku2Cell";
        internal const string SyohinKomoku3 = "SyohinKomoku3Cell";
        internal const string UriageKomoku1 = "UriageKomoku1Cell";
        internal const string UriageKomoku2 = "UriageKomoku2Cell";
        internal const string UriageKomoku3 = "UriageKomoku3Cell";
        internal const string Biko = "BikoCell";
        internal const string SyohinMei2 = "SyohinMei2Cell";
        internal const string Kikaku = "KikakuCell";
        internal const string Color = "ColorCell";
        internal const string Size = "SizeCell";
        internal const string NyukaMark = "NyukaMark";
    };

    /// <summary>
    /// This const is copied into each reader when that code is compiled.
    /// </summary>
    internal static class CellTextHeight
    {
        /// <summary>
        /// 1f is a float literal; a fractional replacement such as 1.5 needs the f suffix to
        /// compile as a float const.
        /// </summary>
        public const float DefCellHeight = 1f;
    }

    /// <summary>
    /// Values do not simply follow Col plus the identifier. Kotei holds KoteiColumn, and several
    /// entries spell out longer words.
    /// </summary>
    internal static class ColumnNames
    {
        internal const string Kotei = "KoteiColumn";
        internal const string Denku = "ColDenku";
        internal const string Seikyubi = "ColSeikyubi";
        /// <summary>
        /// Mjno's value spells out ColJuchuMitsumoriNo, so a text search for ColMjno finds nothing.
        /// </summary>
        internal const string Mjno = "ColJuchuMitsumoriNo";
        internal const string UriageNo2 = "ColUriageNo2";
        /// <summary>
        /// Bumon, Tantosya and Soko add a Code suffix in their values, and Tantosya's value is
        /// spelled Tantousya.
        /// </summary>
        internal const string Bumon = "ColBumonCode";
        internal const string Tantosya = "ColTantousyaCode";
        internal const string Soko = "ColSokoCode";
        internal const string TaniKubun = "ColTaniKubun";
        internal const string LotNo = "ColLotNo";
        internal const string LotYukoKigen = "ColLotYukoKigen";
        internal const string Irisu = "ColIrisu";
        internal const string Hakosu = "ColHakosu";
        internal const string Suryo = "ColSuryo";
        internal const string Tani = "ColTani";
        internal const string TaniKubun1Suryo = "ColTaniKubun1Suryo";
        internal const string TaniKubun1Tani = "ColTaniKubun1Tani";
        internal const string Tanka = "ColTanka";
        /// <summary>
        /// Uriage and UriageZeikomiMark differ only by the underscore after Kingaku. Swapping the
        /// two identifiers gives a different but equally plausible-looking string.
        /// </summary>
        internal const string Uriage = "ColUriageKingaku_ZeikomiMark";
        internal const string UriageZeikomiMark = "ColUriageKingakuZeikomiMark";
        /// <summary>
        /// ZeiRitsu carries the _KeigenZeiRitsuMark suffix in its own value, while ZeiRitsuMark is
        /// the shorter ColZeiRitsuMark; the two are separate names.
        /// </summary>
        internal const string ZeiRitsu = "ColZeiRitsu_KeigenZeiRitsuMark";
        internal const string ZeiRitsuMark = "ColZeiRitsuMark";
        internal const string Syohizei = "ColSyohizei";
        internal const string HyojunKakaku = "ColHyojunKakaku";
        /// <summary>
        /// This follows the same pattern as Uriage: Genka holds ColGenka_ZeikomiMark and
        /// GenkaZeikomiMark holds ColGenkaZeikomiMark, differing only by the underscore.
        /// </summary>
        internal const string Genka = "ColGenka_ZeikomiMark";
        internal const string GenkaZeikomiMark = "ColGenkaZeikomiMark";
        /// <summary>
        /// This mirrors the ZeiRitsu pair: this value ends in _KeigenZeiRitsuMark, and
        /// GenkaZeiRitsuMark is the separate, shorter ColGenkaZeiRitsuMark.
        /// </summary>
        internal const string GenkaZeiRitsu = "ColGenkaZeiRitsu_KeigenZeiRitsuMark";
        internal const string GenkaZeiRitsuMark = "ColGenkaZeiRitsuMark";
        internal const string Ararieki = "ColArarieki";
        internal const string Riekiritsu = "ColRiekiritsu";
        internal const string BaiTanka = "ColBaiTanka";
        internal const string BaikaKingaku = "ColBaikaKingaku";
        internal const string SyohinKomoku1 = "ColSyohinKomoku1";
        internal const string SyohinKomoku2 = "ColSyohinKomoku2";
        internal const string SyohinKomoku3 = "ColSyohinKomoku3";
        internal const string UriageKomoku1 = "ColUriageKomoku1";
        internal const string UriageKomoku2 = "ColUriageKomoku2";
        internal const string UriageKomoku3 = "ColUriageKomoku3";
        internal const string Biko = "ColBiko";
        internal const string SyohinMei2 = "ColSyohinMei2";
        internal const string Kikaku = "ColKikaku";
        internal const string Color = "ColColor";
        internal const string Size = "ColSize";
        internal const string NyukaMark = "ColNyukaMark";
    }

    /// <summary>
    /// This class lists the ColumnNames identifiers in the same order, minus UriageZeikomiMark,
    /// ZeiRitsuMark, GenkaZeikomiMark and GenkaZeiRitsuMark. Most values end in RowCell; LotNo,
    /// LotYukoKigen and NyukaMark end in Cell only. For example, Denku holds DenkuRowCell here,
    /// where CellNames.Denku holds DenkuCell and ColumnNames.Denku holds ColDenku.
    /// </summary>
    internal static class FootRowCellNames
    {
        internal const string Kotei = "KoteiRowCell";
        internal const string Denku = "DenkuRowCell";
        internal const string Seikyubi = "SeikyubiRowCell";
        internal const string Mjno = "MjnoRowCell";
        internal const string UriageNo2 = "UriageNo2RowCell";
        internal const string Bumon = "BumonRowCell";
        internal const string Tantosya = "TantosyaRowCell";
        internal const string Soko = "SokoRowCell";
        internal const string TaniKubun = "TaniKubunRowCell";
        internal const string LotNo = "LotNoCell";
        internal const string LotYukoKigen = "LotYukoKigenCell";
        internal const string Irisu = "IrisuRowCell";
        internal const string Hakosu = "HakosuRowCell";
        internal const string Suryo = "SuryoRowCell";
        internal const string Tani = "TaniRowCell";
        internal const string TaniKubun1Suryo = "TaniKubun1SuryoRowCell";
        internal const string TaniKubun1Tani = "TaniKubun1TaniRowCell";
        internal const string Tanka = "TankaRowCell";
        internal const string Uriage = "UriageRowCell";
        internal const string ZeiRitsu = "ZeiRitsuRowCell";
        internal const string Syohizei = "SyohizeiRowCell";
        internal const string HyojunKakaku = "HyojunKakakuRowCell";
        internal const string Genka = "GenkaRowCell";
        internal const string GenkaZeiRitsu = "GenkaZeiRitsuRowCell";
        internal const string Ararieki = "ArariekiRowCell";
        internal const string Riekiritsu = "RiekiritsuRowCell";
        internal const string BaiTanka = "BaiTankaRowCell";
        internal const string BaikaKingaku = "BaikaKingakuRowCell";
        internal const string SyohinKomoku1 = "SyohinKomoku1RowCell";
        internal const string SyohinKomoku2 = "SyohinKomoku2RowCell";
        internal const string SyohinKomoku3 = "SyohinKomoku3RowCell";
        internal const string UriageKomoku1 = "UriageKomoku1RowCell";
        internal const string UriageKomoku2 = "UriageKomoku2RowCell";
        internal const string UriageKomoku3 = "UriageKomoku3RowCell";
        internal const string Biko = "BikoRowCell";
        internal const string SyohinMei2 = "SyohinMei2RowCell";
        internal const string Kikaku = "KikakuRowCell";
        internal const string Color = "ColorRowCell";
        internal const string Size = "SizeRowCell";
        internal const string NyukaMark = "NyukaMarkCell";
    }
}

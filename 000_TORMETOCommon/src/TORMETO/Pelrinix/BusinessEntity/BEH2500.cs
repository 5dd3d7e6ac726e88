/*
 * Carries one row of the quotation detail report: DataKubun names the row kind, and the other
 * properties hold whatever values that kind fills. The enum lists its members alphabetically with
 * no explicit values, so each is numbered by its position from 0. A second block gives the
 * screen's names as aliases of those members. No property has an initializer, so a new row starts
 * with null strings, zero amounts and false flags, and Clone returns a typed copy through the base
 * class.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積明細表の１行です。
    /// </summary>
    [Serializable]
    public class BEH2500 : BusinessEntityBase
    {
        /// <summary>行の種類（画面での呼び名はコントローラーの呼び名の別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>
            /// Values follow position: KeiRateTotal is 0, MitsumoriDataDetail 33, Normal 39 and
            /// TotalZeiRitsuShohizei 59. Inserting a name in alphabetical order shifts every later
            /// value by one, which changes the meaning of any number already stored or passed for a
            /// row kind.
            /// </summary>
            KeiRateTotal,
            Keisan,
            Key1Code,
            Key1CodeAllOverview,
            Key1CodeAllOverview2,
            Key1CodeAllOverview3,
            Key1CodeAllOverviewLastRow2,
            Key1CodeAllOverviewLastRow4,
            Key1CodeEntryRow,
            Key1CodeOverviewRow,
            Key1OverviewLastRow,
            Key1UchiMitsumoriGokeiTotal,
            Key1UchiMitsumoriGokeiTotalShohizei,
            Key1UchiMitsumoriZeiRitsuTotal,
            Key1UchiMitsumoriZeiRitsuTotalShohizei,
            Key2CodeOverview,
            Key2CodeOverviewEntryRow,
            Key2CodeOverviewLastRow,
            Key2CodeOverviewLastRow2,
            Key2Overview,
            Key2OverviewLastRow,
            Key2UchiMitsumoriGokei,
            Key2UchiMitsumoriGokeiOnWhiteSpace,
            Key2UchiMitsumoriGokeiShohizei,
            Key2UchiMitsumoriGokeiTotal,
            Key2UchiMitsumoriGokeiTotalShohizei,
            Key2UchiMitsumoriZeiRitsu,
            Key2UchiMitsumoriZeiRitsuShohizei,
            Key2UchiMitsumoriZeiRitsuTotal,
            Key2UchiMitsumoriZeiRitsuTotalShohizei,
            Kosu,
            KosuTanka,
            KosuTotal,
            MitsumoriDataDetail,
            MitsumoriDataTitle,
            MitsumoriDenpyoDetail,
            MitsumoriDenpyoGokei,
            MitsumoriDenpyoGokeiLastRow,
            MitsumoriInfo,
            Normal,
            ShokeiTaxRate,
            SumCurrency,
            SumCurrencyPage,
            SumDenpyoIncome,
            SumDenpyoNormal,
            SumDenpyoZakka,
            SumGokei,
            SumKomoku,
            SumKomokuPage,
            SumPage,
            SumShohinKei,
            SumShohinKeiPage,
            SumShokei,
            SumShokeiPage,
            TekiyouIchi,
            Total,
            TotalGokei,
            TotalGokeiShohizei,
            TotalZeiRitsu,
            TotalZeiRitsuShohizei,

            // 画面（MainForm）での呼び名：明細（Header）、見出し（Refer）、キー２の計（Key2…）、キー１の計（KaikeiGetsu…）、期間合計（Kikan…）
            Header = MitsumoriDataDetail,
            /// <summary>
            /// Each alias carries an explicit value. A member added here without one would take the
            /// previous member's value plus one; after Refer (34) that is 35, the same value as
            /// MitsumoriDenpyoDetail.
            /// </summary>
            Refer = MitsumoriDataTitle,
            /// <summary>
            /// Key2Syukei is 24 and Key2Zei is 25. A switch that lists Key2UchiMitsumoriGokeiTotal
            /// therefore cannot also list Key2Syukei, because the compiler rejects the duplicate
            /// case.
            /// </summary>
            Key2Syukei = Key2UchiMitsumoriGokeiTotal,
            Key2Zei = Key2UchiMitsumoriGokeiTotalShohizei,
            Key2ZeiRitsuBetsuSyukei = Key2UchiMitsumoriZeiRitsuTotal,
            Key2ZeiRitsuBetsuZei = Key2UchiMitsumoriZeiRitsuTotalShohizei,
            KaikeiGetsuSyukei = Key1UchiMitsumoriGokeiTotal,
            KaikeiGetsuZei = Key1UchiMitsumoriGokeiTotalShohizei,
            KaikeiGetsuZeiRitsuBetsuSyukei = Key1UchiMitsumoriZeiRitsuTotal,
            KaikeiGetsuZeiRitsuBetsuZei = Key1UchiMitsumoriZeiRitsuTotalShohizei,
            /// <summary>
            /// The Kikan names map onto TotalGokei through TotalZeiRitsuShohizei, values 56 to 59,
            /// the last four of the first block.
            /// </summary>
            KikanSyukei = TotalGokei,
            KikanZei = TotalGokeiShohizei,
            KikanZeiRitsuBetsuSyukei = TotalZeiRitsu,
            KikanZeiRitsuBetsuZei = TotalZeiRitsuShohizei,
        }

        public int AitesakiId { get; set; }

        public decimal Ararieki { get; set; }

        public decimal BaiTanka { get; set; }

        public decimal BaikaKingaku { get; set; }

        public string Biko { get; set; }

        public string BumonCode { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// Left unset, DataKubun is 0, which is KeiRateTotal, so a row built without assigning it
        /// is handled as that kind.
        /// </summary>
        public DataKubunType DataKubun { get; set; }

        public string DenpyoNo2 { get; set; }

        public decimal Genka { get; set; }

        public decimal GenkaZeiRitsu { get; set; }

        public TaxKind GenkaZeiSyubetsu { get; set; }

        public TaxType GenkaZeikomiKubun { get; set; }

        public decimal Gokei { get; set; }

        public decimal Hakosu { get; set; }

        public int HakosuKeta { get; set; }

        public int HeaderId { get; set; }

        public decimal HyojunKakaku { get; set; }

        public decimal Irisu { get; set; }

        public int IrisuKeta { get; set; }

        public bool IsFirstMeisai { get; set; }

        public bool IsTopTotal { get; set; }

        public decimal JunMitsumoriKingaku { get; set; }

        public PledgeType KeteiMark { get; set; }

        public IntDate Keteibi { get; set; }

        public string Key1Code { get; set; }

        public string Key1Mei1 { get; set; }

        public string Key1Mei2 { get; set; }

        public string Key2Code { get; set; }

        public string Key2Mei1 { get; set; }

        public string Key2Mei2 { get; set; }

        public string KikakuKataban { get; set; }

        public MasterType MasterKubun { get; set; }

        public MasterType MasterKubunSyohin { get; set; }

        public decimal MitsumoriKingaku { get; set; }

        public int MitsumoriNo { get; set; }

        public string MitsumoriYoken { get; set; }

        public IntDate Mitsumoribi { get; set; }

        public string ProCode { get; set; }

        public string ProMei { get; set; }

        public decimal Riekiritsu { get; set; }

        public string Size { get; set; }

        public string SokoCode { get; set; }

        public decimal SotoZeiGokei { get; set; }

        public decimal SotoZeigaku { get; set; }

        public decimal Suryo { get; set; }

        public int SuryoKeta { get; set; }

        public string SyohinCode { get; set; }

        public decimal SyohinKomoku1 { get; set; }

        public decimal SyohinKomoku2 { get; set; }

        public decimal SyohinKomoku3 { get; set; }

        public string SyohinMei { get; set; }

        public string SyohinMei2 { get; set; }

        public string Tani { get; set; }

        public int TaniKubun { get; set; }

        public decimal TaniKubun1Suryo { get; set; }

        public int TaniKubun1SuryoKeta { get; set; }

        public string TaniKubun1Tani { get; set; }

        public decimal Tanka { get; set; }

        public int TankaKeta { get; set; }

        public string TantosyaCode { get; set; }

        public string TokuisakiCode { get; set; }

        public string TokuisakiMei1 { get; set; }

        public string TokuisakiMei2 { get; set; }

        public decimal UchiZeiGokei { get; set; }

        public decimal UchiZeigaku { get; set; }

        public decimal UriageKomoku1 { get; set; }

        public decimal UriageKomoku2 { get; set; }

        public decimal UriageKomoku3 { get; set; }

        public TaxKind UriageZeiSyubetsu { get; set; }

        public ZeiCalcOutputType ZeiCalcOutput { get; set; }

        public decimal ZeiRitsu { get; set; }

        public TaxType ZeikomiKubun { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH2500 Clone()
        {
            // Hides the base Clone with new, so a caller using a base-class reference reaches the
            // base method instead. The cast throws InvalidCastException unless base.Clone returns
            // a BEH2500.
            return (BEH2500)base.Clone();
        }
    }
}

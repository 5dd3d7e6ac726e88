/*
 * Describes one row of the order detail report, covering detail lines, slip totals, per-key totals
 * and period totals with their tax and tax-rate breakdown rows. The enum gives each row kind one
 * base name and adds screen and print names as aliases. It then adds a further block of print-only
 * kinds numbered after the base block. No property has an initializer, so a new row starts with
 * null text, zero amounts and DataKubun 0, which is Koumoku.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受注明細表の１行です。
    /// </summary>
    [Serializable]
    public class BEH3200 : BusinessEntityBase
    {
        /// <summary>
        /// 行の種類です。ビジネスコンポーネントが返し、画面・出力が switch で分けます。
        /// 伝票の行（見出し Koumoku・明細 Meisai・伝票計 DenpyoKei…・補足 DenpyoKeiHosoku）がこの順に並び、
        /// 画面のズームは明細から伝票計の税率内訳までの範囲を伝票の行とみます。
        /// </summary>
        public enum DataKubunType
        {
            /// <summary>
            /// The base block runs by position from Koumoku 0 to KikanGoukeiZeiRitsuUchiwakeZei 18.
            /// Most of it falls in sets of four (total, tax, tax-rate breakdown, breakdown tax):
            /// DenpyoKei 2–5, BetsuKei 7–10, MaiKei 11–14 and KikanGoukei 15–18. DenpyoKeiHosoku 6
            /// sits between the slip set and the BetsuKei set.
            /// </summary>
            Koumoku,
            /// <summary>
            /// Code that treats a span of values as slip rows depends on Meisai and the DenpyoKei
            /// set staying contiguous. Inserting a member anywhere in this block shifts every later
            /// value by one.
            /// </summary>
            Meisai,
            DenpyoKei,
            DenpyoKeiZei,
            DenpyoKeiZeiRitsuUchiwake,
            DenpyoKeiZeiRitsuUchiwakeZei,
            DenpyoKeiHosoku,
            BetsuKei,
            BetsuKeiZei,
            BetsuKeiZeiRitsuUchiwake,
            BetsuKeiZeiRitsuUchiwakeZei,
            MaiKei,
            MaiKeiZei,
            MaiKeiZeiRitsuUchiwake,
            MaiKeiZeiRitsuUchiwakeZei,
            KikanGoukei,
            KikanGoukeiZei,
            KikanGoukeiZeiRitsuUchiwake,
            KikanGoukeiZeiRitsuUchiwakeZei,

            // 画面（MainForm）での呼び名：明細（Others）、伝票計（Tax…）、キー２の計（Period…）、キー１の計（OrderMeisaiPeriodTotal…）、期間合計（PeriodTotal…）
            Others = Meisai,
            /// <summary>
            /// Tax is 2, the same value as DenpyoKei, not DenpyoKeiZei. Koumoku, DenpyoKeiZei,
            /// BetsuKeiZei and BetsuKeiZeiRitsuUchiwakeZei have no screen name in this block.
            /// </summary>
            Tax = DenpyoKei,
            TaxRatePerTax = DenpyoKeiZeiRitsuUchiwake,
            TaxRatePerPriceTax = DenpyoKeiZeiRitsuUchiwakeZei,
            ReNameColumn = DenpyoKeiHosoku,
            Period = BetsuKei,
            PeriodTaxRatePerTax = BetsuKeiZeiRitsuUchiwake,
            OrderMeisaiPeriodTotal = MaiKei,
            OrderMeisaiPeriodTotalTax = MaiKeiZei,
            OrderMeisaiPeriodTotalTaxRatePerTax = MaiKeiZeiRitsuUchiwake,
            OrderMeisaiPeriodTotalTaxRatePerPriceTax = MaiKeiZeiRitsuUchiwakeZei,
            PeriodTotal = KikanGoukei,
            PeriodTotalTax = KikanGoukeiZei,
            PeriodTotalTaxRatePerTax = KikanGoukeiZeiRitsuUchiwake,
            PeriodTotalTaxRatePerPriceTax = KikanGoukeiZeiRitsuUchiwakeZei,

            // 印刷（H3200OutputDocumentBase）での呼び名：見出し（HeaderRow_Key2）、明細（Detail）、伝票計（TotalRow_Denpyo…）、
            // キー２の計（TotalRow_Key2…）、キー１の計（TotalRow_Key1…）、期間合計（TotalRow_Kikan…）。…Zeikomi は税の行、2/Kikan は税率内訳の行
            HeaderRow_Key2 = Koumoku,
            Detail = Meisai,
            TotalRow_Denpyo = DenpyoKei,
            TotalRow_DenpyoZeikomi = DenpyoKeiZei,
            TotalRow_Denpyo2 = DenpyoKeiZeiRitsuUchiwake,
            TotalRow_Denpyo2Zeikomi = DenpyoKeiZeiRitsuUchiwakeZei,
            TotalRow_Denpyo2Kikan = DenpyoKeiHosoku,
            TotalRow_Key2 = BetsuKei,
            /// <summary>
            /// For the Key2 and Key1 sets, the print names pair Kikan with the tax-rate breakdown
            /// and Zeikomi with the tax row; for example, TotalRow_Key2Kikan is 9 and
            /// TotalRow_Key2Zeikomi is 8.
            /// </summary>
            TotalRow_Key2Kikan = BetsuKeiZeiRitsuUchiwake,
            TotalRow_Key2Zeikomi = BetsuKeiZei,
            TotalRow_Key2Zeikomi2 = BetsuKeiZeiRitsuUchiwakeZei,
            TotalRow_Key1 = MaiKei,
            TotalRow_Key1Kikan = MaiKeiZeiRitsuUchiwake,
            TotalRow_Key1Zeikomi = MaiKeiZei,
            TotalRow_Key1Zeikomi2 = MaiKeiZeiRitsuUchiwakeZei,
            TotalRow_Kikan = KikanGoukei,
            /// <summary>
            /// The period set is mapped differently: TotalRow_KikanZeikomi is 17
            /// (KikanGoukeiZeiRitsuUchiwake), TotalRow_KikanZeikomi2 is 16 (KikanGoukeiZei) and
            /// TotalRow_KikanZeikomi3 is 18.
            /// </summary>
            TotalRow_KikanZeikomi = KikanGoukeiZeiRitsuUchiwake,
            TotalRow_KikanZeikomi2 = KikanGoukeiZei,
            TotalRow_KikanZeikomi3 = KikanGoukeiZeiRitsuUchiwakeZei,

            // 印刷（得意先別・商品別の出力ドキュメント）での行の呼び名
            Goukei1,
            Goukei2,
            Honbu,
            Key1,
            Key1Goukei,
            Key1Nothing,
            Key1NothingGoukei,
            Key2,
            Key2Goukei,
            Key2NothingGoukei,
            Key3,
            Key3Goukei,
            Key3NothingGoukei,
            MasterGokeiKingaku,
            MeisaiGokei,
            Paging,
        }

        public int AitesakiId { get; set; }

        public decimal Ararieki { get; set; }

        public decimal BaiTanka { get; set; }

        public decimal BaikaKingaku { get; set; }

        public int ChokusoAitesakiId { get; set; }

        public string ChokusosakiCode { get; set; }

        public string ChokusosakiMei1 { get; set; }

        public string ChokusosakiMei2 { get; set; }

        public string BumonCode { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// Left unset this is 0, so a new row is taken as Koumoku, which is the same value as
        /// HeaderRow_Key2.
        /// </summary>
        public DataKubunType DataKubun { get; set; }

        public string DenpyoNo2 { get; set; }

        public decimal Genka { get; set; }

        public decimal GenkaZeiRitsu { get; set; }

        public TaxKind GenkaZeiSyubetsu { get; set; }

        public TaxType GenkaZeikomiKubun { get; set; }

        public decimal Gokei { get; set; }

        public OnOffType HachuMark { get; set; }

        public OnOffType HachuzumiFlag { get; set; }

        public decimal Hakosu { get; set; }

        public int HakosuKeta { get; set; }

        public int HeaderId { get; set; }

        public decimal HyojunKakaku { get; set; }

        public decimal Irisu { get; set; }

        public int IrisuKeta { get; set; }

        public bool IsFirstMeisai { get; set; }

        public bool IsTopTotal { get; set; }

        public decimal JuchuKingaku { get; set; }

        public int JuchuNo { get; set; }

        public decimal JuchuZandaka { get; set; }

        public decimal JuchuZansu { get; set; }

        public IntDate Juchubi { get; set; }

        public decimal Juchusu { get; set; }

        public decimal JunJuchuKingaku { get; set; }

        public string Key1Code { get; set; }

        public string Key1Mei1 { get; set; }

        public string Key1Mei2 { get; set; }

        /// <summary>キー２のコードと名称（伝票の見出しの行が持ちます）</summary>
        public string Key2Code { get; set; }

        public string Key2Mei1 { get; set; }

        public string Key2Mei2 { get; set; }

        public string KikakuKataban { get; set; }

        public IntDate LotLimit { get; set; }

        public string LotNo { get; set; }

        public MasterType MasterKubun { get; set; }

        public MasterType MasterKubunSyohin { get; set; }

        public IntDate Noki { get; set; }

        public string ProCode { get; set; }

        public string ProMei { get; set; }

        public decimal RiekiRitsu { get; set; }

        public string Size { get; set; }

        public decimal SotoZeiGokei { get; set; }

        public decimal SotoZeigaku { get; set; }

        public string SpotChokusoMei1 { get; set; }

        public string SpotChokusoMei2 { get; set; }

        public string SpotMei1 { get; set; }

        public string SpotMei2 { get; set; }

        public int SuryoKeta { get; set; }

        public string SyohinCode { get; set; }

        public decimal SyohinKomoku1 { get; set; }

        public decimal SyohinKomoku2 { get; set; }

        public decimal SyohinKomoku3 { get; set; }

        public string SyohinMei { get; set; }

        public string SyohinMei2 { get; set; }

        public decimal SyukaRuikei { get; set; }

        public ArrivedType SyukazumiFlag { get; set; }

        public string Tani { get; set; }

        public int TaniKubun { get; set; }

        public decimal TaniKubun1JuchuZansu { get; set; }

        public decimal TaniKubun1Juchusu { get; set; }

        public int TaniKubun1SuryoKeta { get; set; }

        public decimal Tanka { get; set; }

        public int TankaKeta { get; set; }

        public string TantosyaCode { get; set; }

        public string Tekiyo { get; set; }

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
        public new BEH3200 Clone()
        {
            // Hides the base Clone with new, so it is reached only through a BEH3200 reference.
            // The cast throws InvalidCastException if base.Clone returns another type.
            return (BEH3200)base.Clone();
        }
    }
}

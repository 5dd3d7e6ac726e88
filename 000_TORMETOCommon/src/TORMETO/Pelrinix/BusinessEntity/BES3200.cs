/*
 * Holds one row of the purchase order list. DataKubun names the row kind. The other fields carry
 * the slip (header ID, order number, order and delivery dates, supplier and its ordering method),
 * the two grouping keys, and the product line (code, names, spec, color, size, unit, quantity,
 * price, amount). They also carry receipt progress, tax fields, direct-delivery destination,
 * project and memo. No property is computed, so every value, amounts and taxes included, is what
 * the code filling the row set. Clone returns a typed copy.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注一覧表の１行です。
    /// </summary>
    [Serializable]
    public class BES3200 : BusinessEntityBase
    {
        /// <summary>
        /// 行の種類です。ビジネスコンポーネントが返し、画面・出力が switch で分けます。
        /// 伝票ごとに見出し（Kubun1）、明細（MeisaiRow）、伝票計の税率内訳（DenpyoZeiritsu…）、伝票計（DenpyoKei、DenpyoShohizei）、
        /// 備考（DenpyoDenkei）の順に並び、キー２の計（Key2…）、キー１の計（Key1…）、期間の計（KikanKei…）が続きます。
        /// </summary>
        public enum DataKubunType
        {
            /// <summary>
            /// These nineteen members have no explicit numbers, so they take 0 to 18 in the order
            /// written. Inserting or moving one renumbers every member after it, and every alias
            /// below that refers to it.
            /// </summary>
            Kubun1,
            MeisaiRow,
            DenpyoZeiritsuUchiwake,
            DenpyoZeiritsuShohizei,
            DenpyoKei,
            /// <summary>
            /// DenpyoKei and DenpyoShohizei are the slip total and its tax row, values 4 and 5;
            /// they print as KomokuTotal and KomokuContinuationTotal.
            /// </summary>
            DenpyoShohizei,
            DenpyoDenkei,
            Key2ZeiritsuUchiwake,
            Key2ZeiritsuShohizei,
            Key2Kei,
            Key2Shohizei,
            Key1ZeiritsuUchiwake,
            Key1ZeiritsuShohizei,
            Key1Kei,
            Key1Shohizei,
            KikanKeiZeiritsuUchiwake,
            KikanKeiZeiritsuShohizei,
            KikanKei,
            KikanKeiShohizei,

            // 印刷（S3200OutputDocumentBase）での呼び名：見出し（Denpyo）、明細（Meisai）、伝票計（DenpyoTotal 税率内訳・KomokuTotal 計・
            // …ContinuationTotal 税の行・NextKeyChumonSakiTotal 備考）、キー２の計（Master…は税率内訳）、キー１の計（Key1Key2…）、期間の計（Kikan…）
            Denpyo = Kubun1,
            Meisai = MeisaiRow,
            DenpyoTotal = DenpyoZeiritsuUchiwake,
            DenpyoContinuationTotal = DenpyoZeiritsuShohizei,
            KomokuTotal = DenpyoKei,
            KomokuContinuationTotal = DenpyoShohizei,
            NextKeyChumonSakiTotal = DenpyoDenkei,
            MasterKey2Total = Key2ZeiritsuUchiwake,
            MasterKey2ContinuationTotal = Key2ZeiritsuShohizei,
            Key2Total = Key2Kei,
            Key2ContinuationTotal = Key2Shohizei,
            MasterKey1Key2Total = Key1ZeiritsuUchiwake,
            MasterKey1Key2ContinuationTotal = Key1ZeiritsuShohizei,
            /// <summary>
            /// Key1Key2Total is Key1Kei, value 13, which is the key 1 total and not a combined key
            /// 1 and key 2 total.
            /// </summary>
            Key1Key2Total = Key1Kei,
            Key1Key2ContinuationTotal = Key1Shohizei,
            MasterKikanTotal = KikanKeiZeiritsuUchiwake,
            MasterKikanContinuationTotal = KikanKeiZeiritsuShohizei,
            KikanTotal = KikanKei,
            KikanContinuationTotal = KikanKeiShohizei,

            // S3200 の名前（別名・別の版の値）：仕入先別・商品別の出力ドキュメントが空行・罫線を入れる行の種類（この版の発注一覧表は作りません）
            Uriage = 7800,
            UriageKeikaku = 7801,
            UriageKikanSyuryo = 7802,
            UriageKikanSyuryoPupup = 7803,
            DenpyoGokeiHac = 7804,
            DenpyoGokeiHacSurplus = 7805,
            DenpyoGokeiTesuho = 7806,
            GokeiShubet = 7807,
            GokeiTesuho = 7808,
            Loss = 7809,
            LossKikanSyuryo = 7810,
            LossKikanSyuryoPupup = 7811,
            Inure = 7812,
            InureKikanSyuryo = 7813,
            InureKikanSyuryoPupup = 7814,
            Syohin = 7815,
            SyohinBumon = 7816,
        }

        /// <summary>
        /// Defaults to Kubun1, the member with value 0, so a row whose kind is never set reads as a
        /// slip heading.
        /// </summary>
        public DataKubunType DataKubun { get; set; }

        public int HeaderId { get; set; }

        public int ChumonNo { get; set; }

        public IntDate Hachubi { get; set; }

        public IntDate Noki { get; set; }

        public string HachusakiCode { get; set; }

        public string HachusakiMei1 { get; set; }

        public string HachusakiMei2 { get; set; }

        public HachuHohoType HachusakiHoho { get; set; }

        public string Key1Code { get; set; }

        public string Key1Mei1 { get; set; }

        public string Key1Mei2 { get; set; }

        public string Key2Code { get; set; }

        public string Key2Mei1 { get; set; }

        public string Key2Mei2 { get; set; }

        public bool IsFirstMeisai { get; set; }

        public MasterType MasterKubun { get; set; }

        public MasterType MasterKubunSyohin { get; set; }

        public string SyohinCode { get; set; }

        public string SyohinMei { get; set; }

        public string SyohinMei2 { get; set; }

        public string KikakuKataban { get; set; }

        public string Color { get; set; }

        public string Size { get; set; }

        public string Tani { get; set; }

        public int TaniKubun { get; set; }

        public int TaniKubun1SuryoKeta { get; set; }

        public int IrisuKeta { get; set; }

        public int HakosuKeta { get; set; }

        public decimal Hachusu { get; set; }

        public int SuryoKeta { get; set; }

        public decimal Tanka { get; set; }

        public int TankaKeta { get; set; }

        public decimal HachuKingaku { get; set; }

        public decimal Gokei { get; set; }

        public decimal NyukaRuikei { get; set; }

        public ArrivedType NyukazumiFlag { get; set; }

        public decimal ZeiRitsu { get; set; }

        public TaxKind ShireZeiSyubetsu { get; set; }

        public TaxType ZeikomiKubun { get; set; }

        public ZeiCalcOutputType ZeiCalcOutput { get; set; }

        public decimal SotoZeigaku { get; set; }

        public decimal SotoZeiGokei { get; set; }

        public decimal UchiZeigaku { get; set; }

        public decimal UchiZeiGokei { get; set; }

        public int AitesakiId { get; set; }

        public string SpotMei1 { get; set; }

        public string SpotMei2 { get; set; }

        public DirectSendingType ChokusosakiFlag { get; set; }

        public string ChokusosakiCode { get; set; }

        public string ChokusosakiMei1 { get; set; }

        public string ChokusosakiMei2 { get; set; }

        public string DenpyoNo2 { get; set; }

        public string ProCode { get; set; }

        public string ProMei { get; set; }

        public string Tekiyo { get; set; }

        /// <summary>複製を返します。</summary>
        public new BES3200 Clone()
        {
            // Hides the base Clone for callers typed as BES3200 and casts the base copy to this
            // type.
            return (BES3200)base.Clone();
        }
    }
}

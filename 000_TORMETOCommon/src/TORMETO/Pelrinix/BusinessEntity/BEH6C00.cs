/*
 * Defines one row of the unpaid sales detail report as a flat record. Its DataKubun says whether
 * the row is a customer or delivery-site heading, a voucher line, that voucher's tax or total, one
 * of the subtotals, the period tax and total, or a footer row. The kind enum declares thirteen
 * real kinds numbered 0 to 12, then screen names and print names as aliases, plus CategorySpot as
 * one further value. Because aliases share values, the business component, the screen and the
 * printer can each use their own names for the same row. Line fields such as Suryo, Tanka and
 * Uriage sit beside voucher fields such as DenpyoNo and HeaderId, because one class serves every
 * kind of row.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 未入金売上明細表の１行（得意先・納入先の見出し、売上伝票の明細・消費税・伝票計、納入先・得意先・キー１の計、期間の消費税と合計）です。
    /// </summary>
    [Serializable]
    public class BEH6C00 : BusinessEntityBase
    {
        /// <summary>
        /// 行の種類です。ビジネスコンポーネント（BCH6C00）がこの順の名前で返し、画面（MainForm）と印刷（H6C00OutputDocument）は
        /// それぞれの呼び名（別名）で分けます。
        /// </summary>
        public enum DataKubunType
        {
            /// <summary>得意先の見出し</summary>
            TokuiYokei,
            /// <summary>納入先の見出し（納入先順に出力のとき）</summary>
            NounyusakiYokei,
            /// <summary>売上伝票の明細</summary>
            MeisaiTekiyo,
            /// <summary>伝票の消費税等（外税＋補正）</summary>
            SotoZei,
            /// <summary>伝票計（伝票の摘要と合計金額）</summary>
            JisshaTekiyo,
            /// <summary>伝票計の直後に出すスポット名の行（画面だけ）</summary>
            JisshaSpot,
            /// <summary>納入先の計</summary>
            Gokei,
            /// <summary>得意先の計</summary>
            Key2Gokei,
            /// <summary>キー１の計</summary>
            Key1Gokei,
            /// <summary>期間の消費税等（期間でまとめて計算するとき）</summary>
            Hosei,
            /// <summary>期間合計</summary>
            KikanGoukei,
            /// <summary>軽減税率の注記</summary>
            KeitaiZeiComment,
            /// <summary>合計の受領印欄</summary>
            GokeiReceiptMark,

            // 画面（MainForm）での呼び名
            DataBody = MeisaiTekiyo,
            /// <summary>
            /// The real kinds run from TokuiYokei 0 to GokeiReceiptMark 12; each alias here takes
            /// the value of the kind it names, so Description is 3 and Footer is 10.
            /// </summary>
            Description = SotoZei,
            KisyuDescription = JisshaTekiyo,
            Description2 = JisshaSpot,
            NounyusakiSubTotal = Gokei,
            TokuiSubTotal = Key2Gokei,
            HeaderKomoku = Key1Gokei,
            CategoryPeriodTax = Hosei,
            Footer = KikanGoukei,
            CategoryTax = KeitaiZeiComment,
            /// <summary>
            /// CategorySpot has no initializer and counts on from this alias: 12 + 1 = 13, a value
            /// no other name has; placing another member between them would shift it.
            /// </summary>
            CategoryScd = GokeiReceiptMark,
            /// <summary>相殺の行（枠線なし）</summary>
            CategorySpot,

            // 印刷（H6C00OutputDocument）での呼び名：伝票計は伝票の消費税の行、得意先計は伝票の合計の行、得意先納入先計は得意先の計
            得意先 = TokuiYokei,
            /// <summary>
            /// The print aliases all carry initializers, so they add no new values; for example 伝票
            /// and DataBody are both 2.
            /// </summary>
            納入先 = NounyusakiYokei,
            伝票 = MeisaiTekiyo,
            伝票計 = SotoZei,
            得意先計 = JisshaTekiyo,
            納入先計 = Gokei,
            得意先納入先計 = Key2Gokei,
            キー合計１ = Key1Gokei,
            範囲消費税 = Hosei,
            範囲 = KikanGoukei,
        }

        public string Biko { get; set; }

        public string BumonCode { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// Screen and print names share values, so a switch on this property may use only one name
        /// per value; putting Gokei and 納入先計 in two cases is a duplicate-label compile error.
        /// </summary>
        public DataKubunType DataKubun { get; set; }

        public int DenpyoNo { get; set; }

        /// <summary>計の金額（税抜。内税で出すときは税込）</summary>
        public decimal GokeiKinagaku { get; set; }

        public decimal Hakosu { get; set; }

        /// <summary>
        /// Each …Keta int in this class sits beside the decimal with the same stem: Hakosu, Irisu,
        /// Suryo and Tanka.
        /// </summary>
        public int HakosuKeta { get; set; }

        /// <summary>売上伝票のID（ズームで売上伝票を開きます）</summary>
        public int HeaderId { get; set; }

        /// <summary>消費税の端数の補正額</summary>
        public decimal Hosei { get; set; }

        public decimal Irisu { get; set; }

        public int IrisuKeta { get; set; }

        /// <summary>伝票のすべての明細が入金済みなら true</summary>
        public bool IsNyukinZumiAll { get; set; }

        /// <summary>伝票の先頭の明細なら true</summary>
        public bool IsTopRowInDenpyo { get; set; }

        public string Key1Code { get; set; }

        public string Key1Mei1 { get; set; }

        public string Key1Mei2 { get; set; }

        public string KikakuKataban { get; set; }

        public MasterType MasterKubun { get; set; }

        public string NonyusakiCode { get; set; }

        public string NonyusakiMei2 { get; set; }

        /// <summary>明細が入金済みなら On</summary>
        public OnOffType NyukinSumiFlag { get; set; }

        public IntDate Seikyubi { get; set; }

        public string Size { get; set; }

        /// <summary>外税の合計</summary>
        public decimal SotoZeiGokei { get; set; }

        public string SpotMei1 { get; set; }

        public string SpotMei2 { get; set; }

        public decimal Suryo { get; set; }

        public int SuryoKeta { get; set; }

        public string SyohinCode { get; set; }

        public string SyohinMei { get; set; }

        public string SyohinMei2 { get; set; }

        public string Tani { get; set; }

        public decimal Tanka { get; set; }

        public int TankaKeta { get; set; }

        public string TantosyaCode { get; set; }

        public string Tekiyo { get; set; }

        public string TokuisakiCode { get; set; }

        public string TokuisakiMei1 { get; set; }

        public string TokuisakiMei2 { get; set; }

        /// <summary>明細の売上額（税抜。内税で出すときは税込）</summary>
        public decimal Uriage { get; set; }

        public IntDate Uriagebi { get; set; }

        public decimal ZeiRitsu { get; set; }

        public TaxType ZeikomiKubun { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH6C00 Clone()
        {
            return (BEH6C00)base.Clone();
        }
    }
}

/*
 * Holds one row of the sales and receipts journal summary for one Key1 unit (whole company,
 * department group or department). DataKubun tells which group of amounts the row carries: debit
 * amounts per payment method with the payment-service fee breakdown, the per-tax-rate credit
 * detail kept by the base class, the credit subtotal, or receipts by kind. The fee totals and
 * Gokei are plain settable values, and nothing in this class recomputes them from the fee list, so
 * whoever fills the row must keep them in step.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕訳集計表（売上・入金）の１行です。キー１（全社・部門グループ・部門）ごとに、売上の借方（決済の方法ごと、決済サービスの手数料）、
    /// 売上の貸方（税率ごとの明細）とその計、科目（売掛金・仮受金・前受金）ごとの入金を持ちます。
    /// </summary>
    [Serializable]
    public class BEH7900CL : BE7900ZeiRitsuMeisai
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>売上（借方）：決済の方法ごとの金額と手数料</summary>
            Karikata,
            /// <summary>売上（貸方）：税率ごとの明細（最初の明細が見出しを兼ねます）</summary>
            Kashikata,
            /// <summary>売上（貸方）の計（課税・調整額・非課税・合計）</summary>
            KashikataLine,
            /// <summary>入金（種別ごとの金額）</summary>
            Nyukin,
        }

        /// <summary>
        /// Created once with the row and readonly, so the reference never changes; only the entries
        /// inside it do.
        /// </summary>
        private readonly List<BEH7900KessaiInfo> m_UriageKessaiInfoList = new List<BEH7900KessaiInfo>();

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>借方：売掛金</summary>
        public decimal Urikakekin { get; set; }

        /// <summary>借方：現金</summary>
        public decimal Genkin { get; set; }

        /// <summary>借方：カード</summary>
        public decimal Card { get; set; }

        /// <summary>借方：その他</summary>
        public decimal Sonota { get; set; }

        /// <summary>借方：決済サービス（手数料と手数料の外税を引いた入金額）</summary>
        public decimal Kessai { get; set; }

        /// <summary>借方：決済サービスの手数料（税の区分・税率ごと）</summary>
        public List<BEH7900KessaiInfo> UriageKessaiInfoList
        {
            // Returns the same list instance on every call and has no setter, so callers add or
            // clear fee entries in place rather than assigning a new list. For example, a 10%
            // outside-tax fee and a 10% inside-tax fee are two entries here, and their tax must
            // also be added by hand into UriageKessaiSotoZeiGokei and UriageKessaiUchiZeiGokei.
            get { return this.m_UriageKessaiInfoList; }
        }

        /// <summary>借方：手数料の外税の合計</summary>
        public decimal UriageKessaiSotoZeiGokei { get; set; }

        /// <summary>借方：手数料の内税（うち消費税）の合計</summary>
        public decimal UriageKessaiUchiZeiGokei { get; set; }

        /// <summary>借方の合計（売掛金＋現金＋カード＋その他＋決済＋手数料＋手数料の外税）</summary>
        public decimal Gokei { get; set; }

        /// <summary>入金：現金</summary>
        public decimal NyukinGenkin { get; set; }

        /// <summary>入金：小切手</summary>
        public decimal NyukinKogite { get; set; }

        /// <summary>入金：振込</summary>
        public decimal NyukinFurikomi { get; set; }

        /// <summary>入金：手形</summary>
        public decimal NyukinTegata { get; set; }

        /// <summary>入金：相殺</summary>
        public decimal NyukinSosai { get; set; }

        /// <summary>入金：値引</summary>
        public decimal NyukinNebiki { get; set; }

        /// <summary>入金：その他</summary>
        public decimal NyukinSonota { get; set; }

        /// <summary>入金：電子記録債権</summary>
        public decimal NyukinDensai { get; set; }

        /// <summary>仮受金からの振替</summary>
        public decimal Kariuke { get; set; }

        /// <summary>前受金からの充当</summary>
        public decimal Maeuke { get; set; }
    }
}

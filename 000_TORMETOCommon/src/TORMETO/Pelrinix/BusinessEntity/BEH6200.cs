/*
 * Holds the data for one receipt, taken either from a payment slip or from a customer's planned
 * collection, together with the name, contact details and address to print. String members start
 * as empty strings and dates as IntDate.Empty, so a new instance has no null strings until one is
 * assigned. Both honorifics start as "様".
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 領収書発行（H6200）の一通（入金伝票または得意先の回収予定）です。
    /// </summary>
    [Serializable]
    public class BEH6200 : BusinessEntityBase
    {
        /// <summary>一覧の項目</summary>
        public enum KomokuNo
        {
            /// <summary>
            /// Lists the columns of the selection list, numbered from 0 in declaration order:
            /// IsOutput is 0 and Jyusyo2 is 16, seventeen in all, so inserting or moving a member
            /// shifts every later number. No code here ties a member to a property, and some names
            /// differ from the property they resemble, such as Tel and TelNo.
            /// </summary>
            IsOutput, Nyukinbi, DenpyoNo, TokuisakiCode, TokuisakiMei1, TokuisakiMei2, Tekiyomei, SyuTantousyaMei,
            Kingaku, Kaisyubi, NyukinGokei, SenpoTantousyaMei, Keisyo, Tel, YubinBango, Jyusyo1, Jyusyo2,
        }

        /// <summary>入金日</summary>
        public IntDate Nyukinbi { get; set; } = IntDate.Empty;

        /// <summary>入金伝票番号（集金では 0）</summary>
        public int DenpyoNo { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; } = string.Empty;

        /// <summary>摘要（入金の種別）</summary>
        public string Tekiyo { get; set; } = string.Empty;

        /// <summary>入金額合計（伝票の行の合計）</summary>
        public decimal NyukinGokei { get; set; }

        /// <summary>回収予定日</summary>
        public IntDate KaisyuYoteibi { get; set; } = IntDate.Empty;

        /// <summary>請求残高または回収予定額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>主担当者名</summary>
        public string SyuTantosya { get; set; } = string.Empty;

        /// <summary>先方担当者名</summary>
        public string SenpoTantosyaMei { get; set; } = string.Empty;

        /// <summary>敬称（得意先あて）</summary>
        public string Keisyo { get; set; } = "様";

        /// <summary>敬称（先方担当者あて）</summary>
        public string Keisyo2 { get; set; } = "様";

        /// <summary>電話番号</summary>
        public string TelNo { get; set; } = string.Empty;

        /// <summary>FAX番号</summary>
        public string FaxNo { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;
    }
}

/*
 * Defines one row of the received bills and electronic claims report by due date and customer.
 * DataKubun sets the row kind, and each kind has one or two alias names that share its value:
 * Detail and Sonota are 0, SubTotalBlankRow, Kabarai and SeikyushoGokei are 1, Key3SubTotal is 2,
 * Key2SubTotal is 3, SubTotal is 4 and Total is 5. Key3SubTotal and Key3Subtotal differ only in
 * case yet are one value, as are Key2SubTotal and Key2Subtotal, so a switch may name just one of
 * each pair per case. IsKey3TopRow marks the first detail of a key-3 group, and Kensu holds the
 * count on total rows.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受取手形・電子記録債権の期日別（得意先別）明細表の１行です。
    /// </summary>
    [Serializable]
    public class BEH6500 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>明細</summary>
            Detail,
            /// <summary>明細（印刷での呼び名）</summary>
            Sonota = Detail,
            /// <summary>キー２の見出し（■ の行）</summary>
            SubTotalBlankRow,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            Kabarai = SubTotalBlankRow,
            /// <summary>キー２の見出し（CSV では出さない行）</summary>
            SeikyushoGokei = SubTotalBlankRow,
            /// <summary>キー３（期日・得意先）の計</summary>
            Key3SubTotal,
            /// <summary>キー３の計（印刷での呼び名）</summary>
            Key3Subtotal = Key3SubTotal,
            /// <summary>キー２の計</summary>
            Key2SubTotal,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            Key2Subtotal = Key2SubTotal,
            /// <summary>キー１の計</summary>
            SubTotal,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            Key1Subtotal = SubTotal,
            /// <summary>期間の合計</summary>
            Total,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            Kikan = Total,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー３の組の最初の明細なら true</summary>
        public bool IsKey3TopRow { get; set; }

        /// <summary>種別（手形・電子記録債権）</summary>
        public PaymentType Syubetsu { get; set; }

        /// <summary>期日</summary>
        public IntDate Kijitsu { get; set; }

        /// <summary>入金日</summary>
        public IntDate Nyukinbi { get; set; }

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>入金額</summary>
        public decimal Nyukingaku { get; set; }

        /// <summary>手形番号（記録番号）</summary>
        public string Number { get; set; }

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; }

        /// <summary>件数（計の行）</summary>
        public int Kensu { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH6500 Clone()
        {
            // Hides the base Clone with a BEH6500 result; the cast throws if the base returns an
            // object of another type.
            return (BEH6500)base.Clone();
        }
    }
}

/*
 * Describes one row of the quotation list; DataKubun tells a detail row from the heading and total
 * rows at each key level. The enum gives the screen and print code their own names for the same
 * row kinds by making the extra names aliases. An unassigned member takes the previous member's
 * value plus one, so the values are Mitsumori/Default 0, Kei/Key2/Daibunrui 1, GokeiKei/Key3Total
 * 2, Key2Kei/Key2Total 3, Key1Kei/Key1Total/MonthTotal 4, and
 * KikanTotal/TotalOfPeriod/MitsumoriRei 5. Aliases compare equal, so a switch may list only one
 * name per value, and a row whose DataKubun is never set reads as Mitsumori.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積一覧表の１行です。
    /// </summary>
    [Serializable]
    public class BEH2400 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>見積（明細）</summary>
            Mitsumori,
            /// <summary>明細（印刷での呼び名）</summary>
            Default = Mitsumori,
            /// <summary>キー２の見出し（■ の行）</summary>
            Kei,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            Key2 = Kei,
            /// <summary>キー２の見出し（Excel では出さない行）</summary>
            Daibunrui = Kei,
            /// <summary>キー３（見積日・得意先）の計</summary>
            GokeiKei,
            /// <summary>キー３の計（印刷での呼び名）</summary>
            Key3Total = GokeiKei,
            /// <summary>キー２の計</summary>
            Key2Kei,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            Key2Total = Key2Kei,
            /// <summary>キー１の計（画面ではフッタに出します）</summary>
            Key1Kei,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            Key1Total = Key1Kei,
            /// <summary>キー１の計（キー１の明細から外す呼び名）</summary>
            MonthTotal = Key1Kei,
            /// <summary>期間の合計</summary>
            KikanTotal,
            /// <summary>期間の合計（キー１の明細から外す呼び名）</summary>
            TotalOfPeriod = KikanTotal,
            /// <summary>期間の合計（ツリーに出さない行）</summary>
            MitsumoriRei = KikanTotal,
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

        /// <summary>見積日</summary>
        public IntDate Mitsumoribi { get; set; }

        /// <summary>見積番号</summary>
        public int MitsumoriNo { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>決定日（成約・キャンセルの日）</summary>
        public IntDate Keteibi { get; set; }

        /// <summary>決定区分</summary>
        public PledgeType KeteiMark { get; set; }

        /// <summary>見積金額（税抜）</summary>
        public decimal MitsumoriKingaku { get; set; }

        /// <summary>税込金額</summary>
        public decimal ZeikomiKingaku { get; set; }

        /// <summary>要件</summary>
        public string MitsumoriYoken { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH2400 Clone()
        {
            // Hides the base Clone with new, so a caller holding a BusinessEntityBase reference
            // reaches the base method instead. The cast throws InvalidCastException if base.Clone
            // does not return a BEH2400.
            return (BEH2400)base.Clone();
        }
    }
}

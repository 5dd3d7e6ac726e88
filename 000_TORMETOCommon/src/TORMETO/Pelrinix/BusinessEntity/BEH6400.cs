/*
 * Defines one row of the collection schedule report. DataKubun tells whether the row is a
 * per-billing detail or one of the due-date, key-2, key-1 and grand totals, and the other
 * properties carry the keys, customer, billing end date and amounts. Screen and print names of a
 * kind are aliases with the same value: TorihikisakiNo equals KaisyuYoteibiTotal (1), YoteibiTotal
 * equals DailySubTotal (2) and KikanTotal equals Total (5), so a check against either name matches
 * the same rows. KaisyuYoteiVisible lets only the first row of a due date show that date. String
 * properties have no initializer and start as null.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 回収予定表の１行（請求ごとの明細、回収予定日の計、キーの計、合計）です。
    /// </summary>
    [Serializable]
    public class BEH6400 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>請求ごとの明細</summary>
            Detail,
            /// <summary>キー２の見出し（画面の ■ の行）</summary>
            KaisyuYoteibiTotal,
            /// <summary>キー２の見出し（印刷での呼び名。Excel では出しません）</summary>
            TorihikisakiNo = KaisyuYoteibiTotal,
            /// <summary>回収予定日の計</summary>
            DailySubTotal,
            /// <summary>回収予定日の計（印刷での呼び名）</summary>
            YoteibiTotal = DailySubTotal,
            /// <summary>キー２の計</summary>
            Key2Total,
            /// <summary>キー１の計</summary>
            Key1Total,
            /// <summary>合計</summary>
            Total,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            KikanTotal = Total,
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

        /// <summary>回収予定日</summary>
        public IntDate KaisyuYoteibi { get; set; }

        /// <summary>回収予定日を表示する行なら true（回収予定日ごとの最初の行）</summary>
        public bool KaisyuYoteiVisible { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>請求期間の終了日（請求日）</summary>
        public IntDate SeikyuKikanTo { get; set; }

        /// <summary>繰越残高</summary>
        public decimal KurikoshiZandaka { get; set; }

        /// <summary>請求期間の売上</summary>
        public decimal SeikyuKikanUriage { get; set; }

        /// <summary>回収額</summary>
        public decimal KaisyuKingaku { get; set; }

        /// <summary>未回収残高</summary>
        public decimal MikaisyuZandaka { get; set; }

        /// <summary>回収率（％）</summary>
        public decimal Kaisyuritsu { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH6400 Clone()
        {
            // Hides the base Clone with a BEH6400 result; the cast throws if the base returns an
            // object of another type.
            return (BEH6400)base.Clone();
        }
    }
}

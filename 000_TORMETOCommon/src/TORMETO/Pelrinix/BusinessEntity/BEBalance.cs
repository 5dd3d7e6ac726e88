/*
 * Holds one row of the balance report for advance receipts, advances received or advance payments,
 * as plain properties with no logic. DataKubun separates a per-partner detail row from the key-2
 * subtotal, key-1 subtotal and period-total rows, and all of these use the same amount fields.
 * Nothing here computes FurikaeTotal or SashihikiZandaka, so the code that fills a row must keep C
 * = Furikae1 + Furikae2 + Henkin and A + B − C consistent.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表（仮受金・前受金・前払金の残高表）の１行です。取引先ごとの繰越残高（A）、期間の発生額（B）、
    /// 振替（売掛・買掛へ、前受・未払へ）と返金（その合計が C）、差引残高（A＋B－C）を持ちます。
    /// 集計キーの計の行と期間合計の行も同じ形で、データ区分で見分けます。
    /// </summary>
    [Serializable]
    public class BEBalance : BusinessEntityBase
    {
        /// <summary>
        /// 行の種類です。画面と印刷は同じ値を別の名前で呼びます（別名は同じ値です）。
        /// </summary>
        public enum DataType
        {
            /// <summary>明細（取引先ごと）</summary>
            AtukaiShohinMeishu = 10,
            /// <summary>
            /// Has the same value (10) as AtukaiShohinMeishu, so comparisons cannot tell the two
            /// names apart, and one switch cannot use both as case labels.
            /// </summary>
            KeiyakushaIchiran = AtukaiShohinMeishu,
            /// <summary>集計２の計</summary>
            ShokeiKamokuKei = 20,
            /// <summary>
            /// Has the same value (20) as ShokeiKamokuKei, and Enum.ToString on 20 may return
            /// either name, so compare values rather than text.
            /// </summary>
            KeiyakushaKei = ShokeiKamokuKei,
            /// <summary>集計１の計</summary>
            MeishuKamokuKei = 30,
            /// <summary>
            /// Has the same value (30) as MeishuKamokuKei; the values rise by 10 from the detail
            /// row (10) to the period total (40).
            /// </summary>
            BumonKei = MeishuKamokuKei,
            /// <summary>期間合計</summary>
            KikanGokei = 40,
            /// <summary>
            /// Has the same value (40) as KikanGokei; a new alias must copy an existing member's
            /// value, or it becomes a separate row type.
            /// </summary>
            Gokei = KikanGokei,
        }

        /// <summary>データ区分</summary>
        public DataType DataKubun { get; set; }

        /// <summary>集計１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>集計１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>集計２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>集計２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>取引先（得意先・支払先）のコード</summary>
        public string TorihikisakiCode { get; set; }

        /// <summary>取引先名１</summary>
        public string TorihikisakiMei1 { get; set; }

        /// <summary>取引先名２</summary>
        public string TorihikisakiMei2 { get; set; }

        /// <summary>繰越残高（A：期間の前までの発生－振替－返金）</summary>
        public decimal KurikoshiZandaka { get; set; }

        /// <summary>期間の発生額（B：仮受・前受・前払の計上）</summary>
        public decimal Hasseigaku { get; set; }

        /// <summary>期間の振替１（売掛金・買掛金への振替）</summary>
        public decimal Furikae1 { get; set; }

        /// <summary>期間の振替２（前受金・未払金への振替）</summary>
        public decimal Furikae2 { get; set; }

        /// <summary>期間の返金</summary>
        public decimal Henkin { get; set; }

        /// <summary>振替合計（C：振替１＋振替２＋返金）</summary>
        public decimal FurikaeTotal { get; set; }

        /// <summary>差引残高（A＋B－C）</summary>
        public decimal SashihikiZandaka { get; set; }
    }
}

/*
 * Describes one row of the payment balance list, with DataKubun naming the kind of row and SJFlg
 * splitting a payee's detail rows. Edaban numbers a payee's rows from 0, and Kensu gives how many
 * rows that payee has. Row kinds use the spaced values 1, 10, 20, 30 and 40, with extra names on
 * the same values.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払残高一覧表の１行（支払先の精算済みの期間・未精算・合計の行、キーの見出しと計、期間合計）です。
    /// </summary>
    [Serializable]
    public class BES5500 : BESeikyuZandaka
    {
        /// <summary>行の種類（画面・出力・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し（■ の行）</summary>
            Key2 = 1,
            /// <summary>
            /// Key2SummaryMei is only a second name for 1, so it compares equal to Key2.
            /// </summary>
            Key2SummaryMei = Key2,

            /// <summary>支払先の明細（精算済みの期間・未精算・合計）</summary>
            Meisai = 10,
            /// <summary>
            /// Detail and Data both equal 10, so a switch can name only one of the three.
            /// </summary>
            Detail = Meisai, Data = Meisai,

            /// <summary>キー２の計</summary>
            Key2Total = 20,
            Key2Summary = Key2Total,

            /// <summary>キー１の計</summary>
            Key1Total = 30,
            /// <summary>
            /// Key1 here is the key-1 total (30), not a header; this enum has no separate key-1
            /// header value.
            /// </summary>
            Key1 = Key1Total, Key1Summary = Key1Total,

            /// <summary>期間の合計</summary>
            KikanTotal = 40,
            /// <summary>
            /// Three names share 40, so ToString may return any of them.
            /// </summary>
            Total = KikanTotal, SumAll = KikanTotal,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>明細の区分（精算済みの期間・未精算・合計）</summary>
        public SJFlgType SJFlg { get; set; }

        /// <summary>支払先の中の行の番号（0 から）</summary>
        public short Edaban { get; set; }

        /// <summary>支払先の行の数</summary>
        public short Kensu { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiharaisakiMei2 { get; set; }

        /// <summary>精算期間の終わり（精算締切日）</summary>
        public IntDate SeisanKikanSyuryo { get; set; }

        /// <summary>支払予定日</summary>
        public IntDate ShiharaiYoteibi { get; set; }

        /// <summary>繰越金額</summary>
        public decimal KurikoshiKingaku { get; set; }

        /// <summary>税込仕入</summary>
        public decimal ZeikomiShire { get; set; }

        /// <summary>支払額</summary>
        public decimal Shiharaigaku { get; set; }

        /// <summary>未払残高（繰越金額＋税込仕入－支払額）</summary>
        public decimal MibaraiZandaka { get; set; }

        /// <summary>複製を返します。</summary>
        public new BES5500 Clone()
        {
            // Casts the base copy to BES5500. Calls through a base reference reach the base Clone
            // instead.
            return (BES5500)base.Clone();
        }
    }
}

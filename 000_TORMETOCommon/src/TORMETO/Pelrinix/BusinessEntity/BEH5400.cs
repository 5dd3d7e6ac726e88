/*
 * Describes one row of the collection-schedule report, where a single class carries every kind of
 * row: customer detail lines, their per-tax-rate breakdown, and totals by due date, by the second
 * and first grouping keys and for the whole period, each with its own breakdown row. DataKubun
 * tells which kind a row is. The six payment-kind amounts sit beside the planned collection
 * amount, the carried-over balance and the unpaid balance, and the rate and tax kind identify
 * which breakdown a row belongs to.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 回収予定表の１行（得意先の請求の回収予定、その税率内訳、回収予定日・集計２・集計１・期間の合計）です。
    /// </summary>
    [Serializable]
    public class BEH5400 : BusinessEntityBase, IPaymentKindAmounts
    {
        /// <summary>行の種類。画面・印刷・表形式の印刷がそれぞれの名前で呼ぶ別名を持ちます。</summary>
        public enum DataKubunType
        {
            /// <summary>集計２の見出し</summary>
            Goukei = 0,
            /// <summary>
            /// Each extra name is an alias for the same integer, so comparing or switching on any
            /// of them behaves identically. Two aliases of one value cannot both be case labels in
            /// one switch, and Enum.ToString on such a value returns just one of its names, with no
            /// fixed choice, so code should not depend on the printed name.
            /// </summary>
            DataKubun0 = Goukei, Key2TitleRec = Goukei, Key2Sidasi = Goukei,
            /// <summary>明細（得意先の請求）</summary>
            Meisai = 1,
            DataKubun1 = Meisai, Normal = Meisai, UriageBunruiRec = Meisai,
            /// <summary>明細の税率内訳</summary>
            GokeiGoto = 2,
            /// <summary>
            /// Each even value from 2 to 10 is the tax-rate breakdown of the kind one below it; for
            /// example, 4 splits the due-date total at 3, and 2 splits the detail row at 1.
            /// </summary>
            DataKubun2 = GokeiGoto, UchiwakeDataRec = GokeiGoto,
            /// <summary>回収予定日の計</summary>
            GokeiKaisyuYoteibi = 3,
            /// <summary>
            /// Six names share value 3, more than any other row kind, and both MonthTotal and
            /// SubTotal mean the due-date total.
            /// </summary>
            DataKubun3 = GokeiKaisyuYoteibi, KaisyuYoteibiKeiRec = GokeiKaisyuYoteibi, KaisyuYoteibi_GoukeiTotal = GokeiKaisyuYoteibi, MonthTotal = GokeiKaisyuYoteibi, SubTotal = GokeiKaisyuYoteibi,
            /// <summary>回収予定日の計の税率内訳</summary>
            GokeiGotoGoto = 4,
            DataKubun4 = GokeiGotoGoto, KaisyuYoteibiKeiUchiwakeRec = GokeiGotoGoto,
            /// <summary>集計２の計</summary>
            ToKaisyu = 5,
            DataKubun5 = ToKaisyu, Key2KeiRec = ToKaisyu, Key2Total = ToKaisyu,
            /// <summary>集計２の計の税率内訳</summary>
            GoukeiGokei = 6,
            DataKubun6 = GoukeiGokei, Key2KeiUchiwakeRec = GoukeiGokei,
            /// <summary>集計１の計</summary>
            Goto = 7,
            DataKubun7 = Goto, KeiExcZeiritRec = Goto, Key1Total = Goto,
            /// <summary>集計１の計の税率内訳</summary>
            GoukeiGodo = 8,
            /// <summary>
            /// SubSpTotal names the breakdown row of the first-key total (value 8), not the total
            /// itself, which is 7.
            /// </summary>
            DataKubun8 = GoukeiGodo, KeiExcZeiritUchiwakeRec = GoukeiGodo, SubSpTotal = GoukeiGodo,
            /// <summary>期間合計</summary>
            Kikan = 9,
            DataKubun9 = Kikan, TotalRec = Kikan, KikanTotal = Kikan,
            /// <summary>期間合計の税率内訳</summary>
            KikanKaisyuymd = 10,
            DataKubun10 = KikanKaisyuymd, TotalUchiwakeRec = KikanKaisyuymd,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>集計１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>集計１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>集計２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>集計２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>回収予定日</summary>
        public IntDate KaisyuYoteibi { get; set; }

        /// <summary>請求期間（自）：前回の締めの翌日</summary>
        public IntDate SeikyuKikanFrom { get; set; }

        /// <summary>請求期間（至）：請求の締日</summary>
        public IntDate SeikyuKikanTo { get; set; }

        /// <summary>最新の請求期間（自）。請求の後に締めがあれば SeikyuKikanFrom と違います。</summary>
        public IntDate SeikyuKikanFromNew { get; set; }

        /// <summary>最新の請求期間（至）</summary>
        public IntDate SeikyuKikanToNew { get; set; }

        /// <summary>回収種別（得意先の入金種別）</summary>
        public PaymentType KaisyuSyubetsu { get; set; }

        /// <summary>回収方法</summary>
        public PaymentMethod KaisyuHoho { get; set; }

        /// <summary>税率</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税の種類（標準・軽減）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>前回繰越残高</summary>
        public decimal KurikoshiZandaka { get; set; }

        /// <summary>回収予定額（請求額）</summary>
        public decimal KaisyuYoteigaku { get; set; }

        /// <summary>現金の回収額（種別ごとの集計では件数）</summary>
        public decimal Genkin { get; set; }

        /// <summary>小切手の回収額</summary>
        public decimal Kogite { get; set; }

        /// <summary>振込の回収額</summary>
        public decimal Furikomi { get; set; }

        /// <summary>手形の回収額</summary>
        public decimal Tegata { get; set; }

        /// <summary>相殺の回収額</summary>
        public decimal Sosai { get; set; }

        /// <summary>電子記録債権の回収額</summary>
        public decimal Densai { get; set; }

        /// <summary>未収残高</summary>
        public decimal MisyuZandaka { get; set; }

        /// <summary>複製を返します。</summary>
        public BEH5400 Clone()
        {
            // MemberwiseClone makes a shallow copy: every field value is copied as is, so any
            // reference-typed member ends up shared by the copy and the original, while strings
            // are unaffected because they cannot be changed in place.
            return (BEH5400)this.MemberwiseClone();
        }
    }
}

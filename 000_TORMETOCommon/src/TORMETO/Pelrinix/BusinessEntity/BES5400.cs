/*
 * Describes one row of the payment schedule as a flat set of properties, with DataKubun giving the
 * kind of row. Row kinds step by ten from the key-2 header (1) through detail (10), the date,
 * key-2 and key-1 totals, up to the period total (50). Each tax-rate breakdown row takes its
 * level's value plus one. Several names share each value, so callers that use different names
 * still compare the same number. Members from 12600 to 12607 name row kinds the schedule never
 * builds.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払予定表の１行（キー２の見出し、支払予定日・支払先・支払種別ごとの明細、支払予定日・キー２・キー１の計、期間合計と、
    /// それぞれの税率ごとの内訳）です。
    /// </summary>
    [Serializable]
    public class BES5400 : BusinessEntityBase, IPaymentKindAmounts
    {
        /// <summary>行の種類（帳票コントローラ・画面・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し（■ の行）</summary>
            信用区分２合計取引先 = 1,
            /// <summary>
            /// Header and ShiharaiYoteibi hold the same value 1 as the Japanese name, so any of the
            /// three compares equal. A switch may list only one of them, because C# rejects two
            /// case labels with the same value.
            /// </summary>
            Header = 信用区分２合計取引先, ShiharaiYoteibi = 信用区分２合計取引先,

            /// <summary>明細（支払予定日・支払先・支払種別ごと）</summary>
            支払予定日詳細 = 10,
            /// <summary>
            /// Detail rows take 10 and their breakdown takes 11. Every later level repeats this
            /// pairing: a tens value for the total and that value plus one for its tax-rate
            /// breakdown.
            /// </summary>
            Meisai = 支払予定日詳細, Detail = 支払予定日詳細,

            /// <summary>明細の税率ごとの内訳</summary>
            内訳データ = 11,
            /// <summary>
            /// Three names share 11, so ToString may return any of them. Code that compares the
            /// name text instead of the value can miss a matching row.
            /// </summary>
            MeisaiUchiwake = 内訳データ, ZeiUchiwake = 内訳データ,

            /// <summary>支払予定日・支払先の計</summary>
            支払予定日小計 = 20,
            /// <summary>
            /// Levels rise in tens (1, 10, 20, 30, 40, 50), so ordering rows by this value puts
            /// each breakdown right after its own total and keeps the levels in report order.
            /// </summary>
            Hidukei = 支払予定日小計, ShiharaiYoteibiTotal = 支払予定日小計,

            /// <summary>支払予定日・支払先の計の税率ごとの内訳</summary>
            支払予定日内訳 = 21,
            HidukeiUchiwake = 支払予定日内訳, ShiharaiYoteibiTotalZeiUchiwake = 支払予定日内訳,

            /// <summary>キー２の計</summary>
            信用区分２小計 = 30,
            /// <summary>
            /// A new level needs its own tens value; reusing 30 or 31 would make it equal to the
            /// key-2 total or its breakdown.
            /// </summary>
            Kei = 信用区分２小計, Key2Total = 信用区分２小計,

            /// <summary>キー２の計の税率ごとの内訳</summary>
            信用区分２内訳 = 31,
            KeiUchiwake = 信用区分２内訳, Key2TotalZeiUchiwake = 信用区分２内訳,

            /// <summary>キー１の計</summary>
            信用区分１小計 = 40,
            Gaku = 信用区分１小計, Key1Total = 信用区分１小計,

            /// <summary>キー１の計の税率ごとの内訳</summary>
            信用区分１内訳 = 41,
            ZeritsuUchiwake = 信用区分１内訳, Key1TotalZeiUchiwake = 信用区分１内訳,

            /// <summary>期間の合計</summary>
            合計 = 50,
            /// <summary>
            /// 50 is the highest value the schedule uses for its rows. The members from 12600 sit
            /// far above it and share no value with the produced rows.
            /// </summary>
            Kikan = 合計, KikanTotal = 合計,

            /// <summary>期間の合計の税率ごとの内訳</summary>
            内訳計 = 51,
            KikanUchiwake = 内訳計, KikanTotalZeiUchiwake = 内訳計,

            // S5400 の名前（別名・別の版の値）：印刷の書式が名前で比べる、支払予定表が作らない行
            /// <summary>支払予定のコードの行（支払予定表は作りません）</summary>
            ShiharaiYoteiCode = 12600,
            /// <summary>内訳の行（支払予定表は作りません）</summary>
            Uchiwake = 12601,
            /// <summary>空白の行（支払予定表は作りません）</summary>
            Blank = 12602,
            /// <summary>最後のページの繰越の行（支払予定表は作りません）</summary>
            CarryForwardLastPage = 12603,
            /// <summary>科目コードの行（支払予定表は作りません）</summary>
            KamokuCode = 12604,
            /// <summary>繰越残高の行（支払予定表は作りません）</summary>
            BalanceCarriedForward = 12605,
            /// <summary>最後のページの繰越残高の行（支払予定表は作りません）</summary>
            LastPageBalanceCarriedForward = 12606,
            /// <summary>切り取り線の行（支払予定表は作りません）</summary>
            TearOffLine = 12607,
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

        /// <summary>支払予定日</summary>
        public IntDate ShiharaiYoteibi { get; set; }

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiharaisakiMei2 { get; set; }

        /// <summary>精算期間の始め</summary>
        public IntDate SeisanKikanFrom { get; set; }

        /// <summary>精算期間の終わり（精算日）</summary>
        public IntDate SeisanKikanTo { get; set; }

        /// <summary>支払先の最新の精算期間の始め</summary>
        public IntDate SeisanKikanFromNew { get; set; }

        /// <summary>支払先の最新の精算期間の終わり</summary>
        public IntDate SeisanKikanToNew { get; set; }

        /// <summary>支払種別</summary>
        public PaymentType ShiharaiSyubetsu { get; set; }

        /// <summary>支払方法（手渡・郵送・他）</summary>
        public PaymentMethod ShiharaiHoho { get; set; }

        /// <summary>消費税率（％）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税率の種類（標準・軽減）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>繰越残高</summary>
        public decimal KurikoshiZandaka { get; set; }

        /// <summary>支払予定額</summary>
        public decimal ShiharaiYoteigaku { get; set; }

        /// <summary>現金</summary>
        public decimal Genkin { get; set; }

        /// <summary>小切手</summary>
        public decimal Kogite { get; set; }

        /// <summary>振込</summary>
        public decimal Furikomi { get; set; }

        /// <summary>手形</summary>
        public decimal Tegata { get; set; }

        /// <summary>相殺</summary>
        public decimal Sosai { get; set; }

        /// <summary>電子記録債務</summary>
        public decimal Densai { get; set; }

        /// <summary>未払残高（精算時の繰越残高＋仕入－支払）</summary>
        public decimal MibaraiZandaka { get; set; }

        /// <summary>複製を返します。</summary>
        public new BES5400 Clone()
        {
            // Because Clone is hidden with new, a call through a BusinessEntityBase reference
            // reaches the base Clone and gets the base return type. The cast throws
            // InvalidCastException if the base copy is not a BES5400.
            return (BES5400)base.Clone();
        }
    }
}

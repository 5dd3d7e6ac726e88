/*
 * Carries one row of the accounts-receivable balance table. DataKubun picks the row kind: customer
 * detail, level-2 total, level-1 total or period total, each with a following tax-rate breakdown
 * row. The entity stores the amounts but does not compute them. By the letters in the property
 * comments, A 100,000, B 30,000, C 50,000 and D 5,000 give MikaisyuZandaka 70,000, ZeikomiUriage
 * 55,000 and SashihikiZandaka 125,000. Adding TegataZandaka to SashihikiZandaka gives
 * UriageSaiken.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売掛金残高表の１行（得意先の前回残高・入金・売上・差引残高、その税率内訳、集計２・集計１・期間の計）です。
    /// </summary>
    [Serializable]
    public class BEH7400 : BusinessEntityBase
    {
        /// <summary>行の種類。コントローラー・印刷・画面がそれぞれの名前で呼ぶ別名を持ちます。</summary>
        public enum DataKubunType
        {
            /// <summary>集計２の見出し</summary>
            Key2Midashi = 0,
            /// <summary>
            /// These aliases equal 0, so a comparison against any of the three names matches the
            /// same rows. Because 0 is the enum's default, a new row starts as Key2Midashi.
            /// ToString on an aliased value may return any of the names that share it.
            /// </summary>
            Key2Code = Key2Midashi, ZeiritsuNuchiGokei = Key2Midashi,
            /// <summary>明細（得意先）</summary>
            Meisai = 1,
            /// <summary>
            /// These names all equal 1, the customer detail row.
            /// </summary>
            KokyakumeiKin = Meisai, Mimeisai = Meisai,
            /// <summary>明細の税率内訳</summary>
            MaisuKei = 2,
            /// <summary>
            /// These names all equal 2, the tax-rate breakdown row under a detail.
            /// </summary>
            ShohizeAndKeigenMarkZeiritsuRow = MaisuKei, ZeiritsuNuchiDetail = MaisuKei,
            /// <summary>集計２の計</summary>
            Key2Kei = 3,
            /// <summary>
            /// These names all equal 3, the level-2 total row.
            /// </summary>
            Key2Total = Key2Kei, Kaisyu = Key2Kei,
            /// <summary>集計２の計の税率内訳</summary>
            KeigenZeiritsuEigyoKei = 4,
            /// <summary>
            /// This alias equals 4, the breakdown row under a level-2 total.
            /// </summary>
            Key2TotalShohizeiZeiritsuRow = KeigenZeiritsuEigyoKei,
            /// <summary>集計１の計</summary>
            Key1Kei = 5,
            /// <summary>
            /// These names all equal 5, the level-1 total row.
            /// </summary>
            Key1Total = Key1Kei, TokuisakiGokei = Key1Kei,
            /// <summary>集計１の計の税率内訳</summary>
            KeigenZeiritsuMaisuKei = 6,
            /// <summary>
            /// These names all equal 6, the breakdown row under a level-1 total.
            /// </summary>
            Key1TotalShohizeiZeiritsuRow = KeigenZeiritsuMaisuKei, TokuisakiZeiritsuNuchiGokei = KeigenZeiritsuMaisuKei,
            /// <summary>期間合計</summary>
            DateKei = 7,
            /// <summary>
            /// These names all equal 7, the period total row.
            /// </summary>
            KokyakumeiKingakuGoukei = DateKei, KikanGokei = DateKei,
            /// <summary>期間合計の税率内訳</summary>
            KeigenZeiritsuMaisuGokeiKei = 8,
            /// <summary>
            /// These names all equal 8, the breakdown row under the period total.
            /// </summary>
            KikanGoukeiShohizeiZeiritsuRow = KeigenZeiritsuMaisuGokeiKei, KikanZeiritsuNuchiGokei = KeigenZeiritsuMaisuGokeiKei,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>印刷の行の種類</summary>
        public string RowType { get; set; }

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

        /// <summary>前回残高（A：期間の前までの売上（税込）から入金を引いたもの）</summary>
        public decimal KurikoshiZandaka { get; set; }

        /// <summary>現金の入金</summary>
        public decimal Genkin { get; set; }

        /// <summary>小切手の入金</summary>
        public decimal Kogitte { get; set; }

        /// <summary>振込の入金</summary>
        public decimal Furikomi { get; set; }

        /// <summary>手形の入金</summary>
        public decimal Tegata { get; set; }

        /// <summary>相殺の入金</summary>
        public decimal Sosai { get; set; }

        /// <summary>値引の入金</summary>
        public decimal Nebiki { get; set; }

        /// <summary>その他の入金</summary>
        public decimal Sonota { get; set; }

        /// <summary>電子記録債権の入金</summary>
        public decimal Densai { get; set; }

        /// <summary>入金合計（B）</summary>
        public decimal NyukinGokei { get; set; }

        /// <summary>未回収残高（A－B）</summary>
        public decimal MikaisyuZandaka { get; set; }

        /// <summary>税抜売上高（C）</summary>
        public decimal Uriagedaka { get; set; }

        /// <summary>消費税等（D）</summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>税込売上高（C＋D）</summary>
        public decimal ZeikomiUriage { get; set; }

        /// <summary>差引残高（E＝A－B＋C＋D）</summary>
        public decimal SashihikiZandaka { get; set; }

        /// <summary>手形残高（期日が期間の後の受取手形）</summary>
        public decimal TegataZandaka { get; set; }

        /// <summary>売上債権（差引残高＋手形残高）</summary>
        public decimal UriageSaiken { get; set; }

        /// <summary>売上の税率（税率内訳の行）</summary>
        public decimal UriageZeiRitsu { get; set; }

        /// <summary>売上の税の種類（税率内訳の行）</summary>
        public TaxKind UriageZeiSyubetsu { get; set; }
    }
}

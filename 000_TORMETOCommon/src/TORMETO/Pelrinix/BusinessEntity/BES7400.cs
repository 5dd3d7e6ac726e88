/*
 * One row of the payable and unpaid balance table. DataKubun gives the row kind, the key and payee
 * fields place the row, and the decimal fields carry its amounts. The payment amount is split into
 * eight kinds, and the field comments chain the balances: unpaid balance, then the net balance
 * after tax-inclusive purchases, then the unpaid obligation after outstanding bills. The string
 * constants name print row layouts, and several of them have a LINE1 variant for the first line
 * above a tax-rate breakdown.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 買掛金・未払金残高表の１行です。
    /// </summary>
    [Serializable]
    public class BES7400 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・出力・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し（■ の行）</summary>
            Key2 = 0,
            /// <summary>
            /// Each alias line gives more names to the value just above it, and comparisons go by
            /// value, so a row set with Key2Mibarai equals Key2. Key2 is 0, the enum's default, so
            /// a row whose DataKubun is never set reads as a key-2 heading.
            /// </summary>
            Key2Mibarai = Key2, NotiSetteiMeisai = Key2,

            /// <summary>支払先の明細</summary>
            Key2Data = 1,
            /// <summary>
            /// Mibarai and Kingaku both mean 1, the payee detail row. A switch cannot list two of
            /// these names as separate cases, because duplicate case values do not compile.
            /// </summary>
            Mibarai = Key2Data, Kingaku = Key2Data,

            /// <summary>明細の税率別の内訳</summary>
            Key2ItemData = 2,
            /// <summary>
            /// All three names are 2, the tax-rate breakdown under a detail row. ToString on this
            /// value may return any of them, so code should not compare name strings.
            /// </summary>
            ZeiritsuUchiwake = Key2ItemData, ZeiUchiwakeKingaku = Key2ItemData,

            /// <summary>キー２の計</summary>
            Key2Total = 3,
            /// <summary>
            /// The aliases refer to Key2Total by name, so if Key2Total's number changes, they
            /// change with it.
            /// </summary>
            SyoKey2Mibarai = Key2Total, NotiSetteiKeiLine = Key2Total,

            /// <summary>キー２の計の税率別の内訳</summary>
            BubetuTotalRow = 4,
            /// <summary>
            /// The only alias of 4, the tax-rate breakdown of the key-2 subtotal.
            /// </summary>
            SyoShiharaitesuryo = BubetuTotalRow,

            /// <summary>キー１の計（画面ではフッタに出します）</summary>
            Key1Total = 5,
            /// <summary>
            /// 5 is the key-1 total, which the screen shows in its footer rather than as a row.
            /// </summary>
            SyoKey1Mibarai = Key1Total, KeiLine = Key1Total,

            /// <summary>キー１の計の税率別の内訳</summary>
            TotalRow1 = 6,
            /// <summary>
            /// The values run from 0 to 8 in this order: heading, detail, detail breakdown, then
            /// each total followed by its own breakdown.
            /// </summary>
            Shiharaitesuryo = TotalRow1, ZeiUchiwakeKeiLine = TotalRow1,

            /// <summary>期間の合計</summary>
            TotalRow2 = 7,
            /// <summary>
            /// 7 is the total for the whole period.
            /// </summary>
            GokeiMibarai = TotalRow2, TotalLine = TotalRow2,

            /// <summary>期間の合計の税率別の内訳</summary>
            IkkatuZeiUchiwake = 8,
            /// <summary>
            /// 8 is the highest value, the breakdown of the period total.
            /// </summary>
            Key2Tesuryo = IkkatuZeiUchiwake, ZeiUchiwakeTotalLine = IkkatuZeiUchiwake,
        }

        /// <summary>印刷の行の種類：キー２の見出し</summary>
        public const string ROW_KEY2 = "RowKey2";
        /// <summary>印刷の行の種類：支払先名２</summary>
        public const string ROW_MEI2 = "RowMei2";
        /// <summary>印刷の行の種類：明細</summary>
        public const string ROW_DEFAULT = "RowDefault";
        /// <summary>印刷の行の種類：明細（税率別の内訳が続く１行目）</summary>
        public const string ROW_DEFAULT_LINE1 = "RowDefaultLine1";
        /// <summary>印刷の行の種類：明細の税率別の内訳</summary>
        public const string ROW_ZEI_UCHIWAKE = "RowZeiUchiwake";
        /// <summary>印刷の行の種類：キー１の計</summary>
        public const string ROW_KEY1_TOTAL = "RowKey1Total";
        /// <summary>印刷の行の種類：キー１の計（１行目）</summary>
        public const string ROW_KEY1_TOTAL_LINE1 = "RowKey1TotalLine1";
        /// <summary>印刷の行の種類：キー１の計の税率別の内訳</summary>
        public const string ROW_KEY1_ZEIUCHIWAKE = "RowKey1ZeiUchiwake";
        /// <summary>印刷の行の種類：キー２の計</summary>
        public const string ROW_KEY2_TOTAL = "RowKey2Total";
        /// <summary>印刷の行の種類：キー２の計（１行目）</summary>
        public const string ROW_KEY2_TOTAL_LINE1 = "RowKey2TotalLine1";
        /// <summary>印刷の行の種類：キー２の計の税率別の内訳</summary>
        public const string ROW_KEY2_ZEIUCHIWAKE = "RowKey2ZeiUchiwake";
        /// <summary>印刷の行の種類：期間の合計</summary>
        public const string ROW_KIKAN_TOTAL = "RowKikanTotal";
        /// <summary>印刷の行の種類：期間の合計（１行目）</summary>
        public const string ROW_KIKAN_TOTAL_LINE1 = "RowKikanTotalLine1";
        /// <summary>印刷の行の種類：期間の合計の税率別の内訳</summary>
        public const string ROW_KIKAN_ZEIUCHIWAKE = "RowKikanZeiUchiwake";
        /// <summary>印刷の行の種類：最後の罫線</summary>
        public const string ROW_ENDLINE = "RowEndLine";
        /// <summary>印刷の行の種類：空行</summary>
        public const string ROW_BLANK = "RowBlank";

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

        /// <summary>支払先コード</summary>
        public string ShiresakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiresakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiresakiMei2 { get; set; }

        /// <summary>前月繰越（期間の前の残高）</summary>
        public decimal KurikoshiZandaka { get; set; }

        /// <summary>現金での支払</summary>
        public decimal Genkin { get; set; }

        /// <summary>小切手での支払</summary>
        public decimal Kogitte { get; set; }

        /// <summary>振込での支払</summary>
        public decimal Furikomi { get; set; }

        /// <summary>手形での支払</summary>
        public decimal Tegata { get; set; }

        /// <summary>相殺</summary>
        public decimal Sosai { get; set; }

        /// <summary>値引</summary>
        public decimal Nebiki { get; set; }

        /// <summary>そのほかの支払</summary>
        public decimal Sonota { get; set; }

        /// <summary>電子債権での支払</summary>
        public decimal Densai { get; set; }

        /// <summary>支払の合計</summary>
        public decimal ShiharaiGokei { get; set; }

        /// <summary>未払残高（前月繰越－支払の合計）</summary>
        public decimal MibaraiZandaka { get; set; }

        /// <summary>仕入高（税抜）</summary>
        public decimal Shiredaka { get; set; }

        /// <summary>消費税</summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>税込仕入高</summary>
        public decimal ZeikomiShire { get; set; }

        /// <summary>差引残高（未払残高＋税込仕入高）</summary>
        public decimal SashihikiZandaka { get; set; }

        /// <summary>支払手形の残高（期間の終わりで期日前のもの）</summary>
        public decimal TegataZandaka { get; set; }

        /// <summary>未払債務（差引残高＋支払手形の残高）</summary>
        public decimal MibaraiSaimu { get; set; }

        /// <summary>税率（税率別の内訳の行）</summary>
        public decimal ShireZeiRitsu { get; set; }

        /// <summary>税の種類（税率別の内訳の行）</summary>
        public TaxKind ShireZeiSyubetsu { get; set; }

        /// <summary>複製を返します。</summary>
        public new BES7400 Clone()
        {
            // new hides the base Clone instead of overriding it, so a call through a
            // BusinessEntityBase reference gets the base result and type. The cast succeeds only
            // if base.Clone returns an object whose runtime type is BES7400 or derives from it.
            return (BES7400)base.Clone();
        }
    }
}

/*
 * Carries one row of the payment statement as a flat record that can be serialized. The DataKubun
 * value decides what kind of row it is, and the other properties are filled only as far as that
 * kind of row needs them. The nested enums give several names to the same numbers, so screen,
 * print and S5200 dialog code can each use their own wording while comparing equal values. String
 * properties start as empty strings, not null.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細書の１行（入荷先の見出し、仕入・支払の明細、伝票の税と伝票計、入荷先計、期間計と税率ごとの内訳）です。
    /// </summary>
    [Serializable]
    public class BES5100 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>鏡（支払先の宛名と残高の囲み。印刷だけ）</summary>
            Kagami = 1,

            /// <summary>入荷先の見出し（■ 入荷先名）</summary>
            支払サイト = 2,
            /// <summary>
            /// Nyukasaki is an alias, so it and 支払サイト are both 2 and compare equal. A switch cannot
            /// list two aliases of one value as separate cases, because that is a duplicate case
            /// label and will not compile.
            /// </summary>
            Nyukasaki = 支払サイト,

            /// <summary>仕入・支払の明細</summary>
            明細情報 = 10,
            /// <summary>
            /// The enum member Tekiyo is the detail-row value 10. It has nothing to do with the
            /// class's Tekiyo string property, which holds the slip memo.
            /// </summary>
            Tekiyo = 明細情報,

            /// <summary>伝票の外税（税率ごと）</summary>
            内訳行 = 11,
            /// <summary>
            /// ZeiDetail and 内訳行 are both 11, so a row with DataKubun 11 matches either name in an
            /// equality test.
            /// </summary>
            ZeiDetail = 内訳行,

            /// <summary>伝票の摘要と伝票計</summary>
            受領書 = 12,
            /// <summary>
            /// Code may use either DenpyoGokei or 受領書; both stand for 12.
            /// </summary>
            DenpyoGokei = 受領書,

            /// <summary>入荷先計</summary>
            入荷先計 = 20,
            /// <summary>
            /// NyukasakiGokei and 入荷先計 both stand for 20, whichever name the caller writes.
            /// </summary>
            NyukasakiGokei = 入荷先計,

            /// <summary>期間計（外税・内税・非課税の仕入合計、消費税計、総合計）</summary>
            期間計科目 = 30,
            /// <summary>
            /// KikanGokei (30) is the row kind whose KikankeiHensyuType property holds one of the
            /// KikankeiHensyu constants 1 to 7, for example 7 for the grand total.
            /// </summary>
            KikanGokei = 期間計科目,

            /// <summary>期間計の税率ごとの行</summary>
            期間計科目内訳行 = 31,
            /// <summary>
            /// KikanZeiGokei (31) rows are told apart by the ZeiRitsu and ZeiSyubetsu properties
            /// they carry.
            /// </summary>
            KikanZeiGokei = 期間計科目内訳行,

            /// <summary>税率ごとの内訳の区切り線（印刷だけ）</summary>
            ZeiUchiwakeLine = 40,

            /// <summary>税率ごとの内訳の見出し</summary>
            支払内訳行 = 41,
            /// <summary>
            /// ZeiUchiwakeCaption (41) and ZeiUchiwakeDetail1 (42) have aliases. ZeiUchiwakeLine
            /// (40) and Kagami (1) have none, so code that uses only the S5200 names below cannot
            /// name those two print-only rows.
            /// </summary>
            ZeiUchiwakeCaption = 支払内訳行,

            /// <summary>税率ごとの内訳の額</summary>
            支払内訳行数値 = 42,
            /// <summary>
            /// ZeiUchiwakeDetail1 and 支払内訳行数値 are both 42.
            /// </summary>
            ZeiUchiwakeDetail1 = 支払内訳行数値,

            /// <summary>振込先の金融機関名（画面には出しません）</summary>
            金融機関名 = 50,

            // S5200 の名前（別名・別の版の値）：支払明細（S5200ShiharaiDialog）での呼び名
            NyukasakiKei = 支払サイト, Meisai = 明細情報, SyohizeiKei = 内訳行, DenpyoSokei = 受領書, ShiharaisakiKei = 入荷先計,
            /// <summary>
            /// These members add names only, not new values. Each equals an earlier member, so
            /// casting 31 to DataKubunType gives a value equal to KikankeiKuisailMeisai, 期間計科目内訳行
            /// and KikanZeiGokei alike. Which of those names Enum.ToString prints is not fixed.
            /// </summary>
            KikankeiMeisaiDenpyo = 期間計科目, KikankeiKuisailMeisai = 期間計科目内訳行, ZeiUchiwaki = 支払内訳行, ZeiUchiwakeMeisai = 支払内訳行数値,
            /// <summary>
            /// Jigetsu equals 金融機関名 (50), so a test for either name is true for the same rows.
            /// </summary>
            Jigetsu = 金融機関名,
        }

        /// <summary>伝票の種類</summary>
        public enum DenpyoSyubetsuType
        {
            /// <summary>なし（計の行）</summary>
            None = 0,

            /// <summary>支払伝票（伝票番号で開く支払の入力）</summary>
            伝票番号 = 1,
            /// <summary>
            /// Shiharai and 伝票番号 are both 1. None (0) is the enum default, so a row whose
            /// DenpyoSyubetsu is never set counts as None.
            /// </summary>
            Shiharai = 伝票番号,

            /// <summary>仕入伝票（同時入力伝票）</summary>
            現金預金出納帳伝票 = 2,
            /// <summary>
            /// Shire and Siire are two spellings of 2, and both compare equal to 現金預金出納帳伝票.
            /// </summary>
            Shire = 現金預金出納帳伝票, Siire = 現金預金出納帳伝票,
        }

        /// <summary>明細の税の区分</summary>
        public enum ZeiKubunType
        {
            /// <summary>外税</summary>
            外税 = 0,

            /// <summary>内税</summary>
            内税 = 1,

            /// <summary>非課税</summary>
            非課税 = 2,
        }

        /// <summary>期間計の行の種類（KikankeiHensyuType の値）</summary>
        public static class KikankeiHensyu
        {
            /// <summary>外税仕入合計</summary>
            public const int 外税仕入合計 = 1;
            /// <summary>内税仕入合計</summary>
            public const int 内税仕入合計 = 2;
            /// <summary>非課税仕入合計</summary>
            public const int 非課税仕入合計 = 3;
            /// <summary>外税消費税計</summary>
            public const int 外税消費税計 = 4;
            /// <summary>内税消費税計</summary>
            public const int 内税消費税計 = 5;
            /// <summary>支払調整額</summary>
            public const int 支払調整額 = 6;
            /// <summary>総合計（仕入の税込合計）</summary>
            public const int 総合計 = 7;
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>伝票の種類</summary>
        public DenpyoSyubetsuType DenpyoSyubetsu { get; set; }

        /// <summary>伝票のID（拡大表示で渡すキー）</summary>
        public int Id { get; set; }

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; } = string.Empty;

        /// <summary>支払先（仕入先）コード</summary>
        public string ShiresakiCode { get; set; } = string.Empty;

        /// <summary>支払先名１</summary>
        public string ShiresakiMei1 { get; set; } = string.Empty;

        /// <summary>支払先名２</summary>
        public string ShiresakiMei2 { get; set; } = string.Empty;

        /// <summary>支払先の郵便番号</summary>
        public string ShiresakiYubinBango { get; set; } = string.Empty;

        /// <summary>入荷先の分かる行なら true</summary>
        public bool IsNyukasaki { get; set; }

        /// <summary>入荷先コード</summary>
        public string NyukasakiCode { get; set; } = string.Empty;

        /// <summary>入荷先名１</summary>
        public string NyukasakiMei1 { get; set; } = string.Empty;

        /// <summary>入荷先名２</summary>
        public string NyukasakiMei2 { get; set; } = string.Empty;

        /// <summary>日付（仕入日・支払日）</summary>
        public IntDate Hizuke { get; set; }

        /// <summary>日付を出すなら true（伝票の最初の行）</summary>
        public bool IsHizukeInji { get; set; }

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>伝票番号を出すなら true（伝票の最初の行）</summary>
        public bool IsDenpyoNoInji { get; set; }

        /// <summary>明細の区分（一般の商品・記事など）</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>品名</summary>
        public string SyohinMei { get; set; } = string.Empty;

        /// <summary>伝票の摘要</summary>
        public string Tekiyo { get; set; } = string.Empty;

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数の桁</summary>
        public short SuryoKeta { get; set; }

        /// <summary>単位の区分</summary>
        public PkbnType TaniKubun { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数の桁</summary>
        public short TankaKeta { get; set; }

        /// <summary>仕入の金額（明細）</summary>
        public decimal Genkin { get; set; }

        /// <summary>合計（伝票計・入荷先計・期間計の税抜の額）</summary>
        public decimal Gokei { get; set; }

        /// <summary>外税の合計</summary>
        public decimal SotoZeiGokei { get; set; }

        /// <summary>内税の合計</summary>
        public decimal UchiZeiGokei { get; set; }

        /// <summary>外税の端数の調整額</summary>
        public decimal Hoseigaku { get; set; }

        /// <summary>内税の端数の調整額</summary>
        public decimal UchiZeiHoseigaku { get; set; }

        /// <summary>消費税の合計</summary>
        public decimal SyohizeiGokei { get; set; }

        /// <summary>税率（%）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税の種類（標準・軽減）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>税の区分（外税・内税・非課税）</summary>
        public ZeiKubunType ZeiKubun { get; set; }

        /// <summary>支払種別</summary>
        public PaymentType ShiharaiSyubetu { get; set; }

        /// <summary>支払の金額</summary>
        public decimal ShiharaiKingaku { get; set; }

        /// <summary>支払の調整額（手数料・値引）</summary>
        public decimal ShiharaiChoseigaku { get; set; }

        /// <summary>手形の期日</summary>
        public IntDate TegataKijitsu { get; set; }

        /// <summary>支払の期日（ファクタリングなど）</summary>
        public IntDate ShiharaiKijitsu { get; set; }

        /// <summary>期間計の行の種類（KikankeiHensyu の値）</summary>
        public int KikankeiHensyuType { get; set; }
    }
}

/*
 * Represents every row of an invoice with one serializable class: the biller heading, delivery
 * headings, sales and payment details, slip tax and total lines, period totals, the cover block
 * and the tax-rate breakdown. DataKubun picks the row kind and DenpyoSyubetsu the slip kind; both
 * default to 0, which is SeikyusakiHeading and None. The amount fields serve different row kinds:
 * Genkin for a detail, Gokei for slip, delivery and period totals, and the Calc fields with
 * KikankeiHensyuType for period total rows. Each string property starts as string.Empty, not null.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求書の１行（請求先の見出し、売上・入金の明細、伝票の税と伝票計、期間計と税率ごとの内訳）です。
    /// </summary>
    [Serializable]
    public class BEH5100 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・印刷・ズームで呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>請求先の見出し（画面には出しません）</summary>
            SeikyusakiHeading = 0,
            /// <summary>
            /// Several names share one value throughout this enum, so they compare equal and a
            /// switch can list only one of them as a case. Primary is value 0, the kind of a newly
            /// created row.
            /// </summary>
            Primary = SeikyusakiHeading,

            /// <summary>納入先の見出し（■ 納入先名）</summary>
            Nonyusaki = 1,
            /// <summary>
            /// Tokui and NehikiSyokei are value 1 along with Nonyusaki, so a check for any of them
            /// also matches the others.
            /// </summary>
            Tokui = Nonyusaki, NehikiSyokei = Nonyusaki,

            /// <summary>売上・入金の明細</summary>
            Denpyo = 10,
            /// <summary>
            /// The numbers jump from 1 to 10 here, and later to 16, 20, 40, 50 and 60. A new kind
            /// must take a number not yet used, or it silently becomes an alias of an existing one.
            /// </summary>
            DenpyoData = Denpyo, Meisai = Denpyo,

            /// <summary>伝票の外税（税率ごと）</summary>
            Zei = 11,
            /// <summary>
            /// Syohizei and ZeiRow both equal 11. ToString on this value may return any of the
            /// three names, so code that stores or compares the text of a kind should use the
            /// number.
            /// </summary>
            Syohizei = Zei, ZeiRow = Zei,

            /// <summary>伝票の摘要と伝票計</summary>
            DenpyoTotal = 12,
            /// <summary>
            /// GokeiKingaku and ChookeiTsuchi share 12 with DenpyoTotal, the row that carries the
            /// slip's Tekiyo and its total in Gokei.
            /// </summary>
            GokeiKingaku = DenpyoTotal, ChookeiTsuchi = DenpyoTotal,

            /// <summary>直送先</summary>
            Chokushibo = 16,
            /// <summary>
            /// Chokuso and Chokusoki equal 16 with Chokushibo; the Chokusosaki code, name and
            /// Keisyo properties below hold the ship-to data this kind names.
            /// </summary>
            Chokuso = Chokushibo, Chokusoki = Chokushibo,

            /// <summary>納入先計</summary>
            NonyusakiTotal = 20,
            /// <summary>
            /// BreakKingaku and NonyusakikeiSumi are value 20 along with NonyusakiTotal.
            /// </summary>
            BreakKingaku = NonyusakiTotal, NonyusakikeiSumi = NonyusakiTotal,

            /// <summary>期間計（外税・内税・非課税の売上合計、総合計）</summary>
            Kaisyu_Total = 40,
            /// <summary>
            /// Kiaknkei, KikanKeiKingaku and HenpinGokei all equal 40. Which sales total such a row
            /// shows is given by KikankeiHensyuType, one of the KikankeiHensyu constants 1 to 4;
            /// the property is a plain short, so 0 or any other number is also accepted.
            /// </summary>
            Kiaknkei = Kaisyu_Total, KikanKeiKingaku = Kaisyu_Total, HenpinGokei = Kaisyu_Total,

            /// <summary>期間計の税の行（税率ごと）</summary>
            KikanZei_Total = 41,
            /// <summary>
            /// Keigenzei and KikanKeiZei are value 41, the same as KikanZei_Total.
            /// </summary>
            Keigenzei = KikanZei_Total, KikanKeiZei = KikanZei_Total,

            /// <summary>期間計の上の罫線（印刷だけ）</summary>
            DenpyoUnder = 42,

            /// <summary>鏡（請求先の宛名と請求額の囲み。印刷だけ）</summary>
            Kagami = 50,

            /// <summary>税率ごとの内訳の見出し</summary>
            ZeiUchiwake_Caption = 60,
            /// <summary>
            /// Zeiymk and UchiZeiSyohizeikei are value 60. DenpyoUnder and Kagami above have no
            /// aliases.
            /// </summary>
            Zeiymk = ZeiUchiwake_Caption, UchiZeiSyohizeikei = ZeiUchiwake_Caption,

            /// <summary>税率ごとの内訳の額</summary>
            ZeiUchiwake = 61,
            /// <summary>
            /// ZeiymkData and UchiZeiKin both equal 61.
            /// </summary>
            ZeiymkData = ZeiUchiwake, UchiZeiKin = ZeiUchiwake,
        }

        /// <summary>伝票の種類</summary>
        public enum DenpyoSyubetsuType
        {
            /// <summary>なし（計の行）</summary>
            None = 0,

            /// <summary>入金伝票</summary>
            Nyukin = 1,
            /// <summary>
            /// NyukinDenpyo is value 1 like Nyukin. A row left at 0 (None) counts as neither a
            /// payment nor a sales slip.
            /// </summary>
            NyukinDenpyo = Nyukin,

            /// <summary>売上伝票</summary>
            Uriage = 2,
            /// <summary>
            /// UriageDenpyo and SyohinUriage both equal 2, the same as Uriage.
            /// </summary>
            UriageDenpyo = Uriage, SyohinUriage = Uriage,
        }

        /// <summary>期間計の行の種類（KikankeiHensyuType の値）</summary>
        public static class KikankeiHensyu
        {
            /// <summary>外税売上合計</summary>
            public const short 外税 = 1;
            /// <summary>内税売上合計</summary>
            public const short 内税 = 2;
            /// <summary>非課税売上合計</summary>
            public const short 非課税 = 3;
            /// <summary>総合計</summary>
            public const short 合計 = 4;
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>伝票の種類</summary>
        public DenpyoSyubetsuType DenpyoSyubetsu { get; set; }

        /// <summary>伝票のID（拡大表示で渡すキー）</summary>
        public int Id { get; set; }

        /// <summary>請求先コード</summary>
        public string SeikyusakiCode { get; set; } = string.Empty;

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; } = string.Empty;

        /// <summary>得意先の郵便番号</summary>
        public string TokuisakiYubinBango { get; set; } = string.Empty;

        /// <summary>スポット得意先の名称（売上伝票に入力したもの）</summary>
        public string SpotMei { get; set; } = string.Empty;

        /// <summary>納入先の分かる行なら true</summary>
        public bool IsNonyusaki { get; set; }

        /// <summary>納入先コード</summary>
        public string NonyusakiCode { get; set; } = string.Empty;

        /// <summary>納入先名１</summary>
        public string NonyusakiMei1 { get; set; } = string.Empty;

        /// <summary>納入先名２</summary>
        public string NonyusakiMei2 { get; set; } = string.Empty;

        /// <summary>直送先コード</summary>
        public string ChokusosakiCode { get; set; } = string.Empty;

        /// <summary>直送先名１</summary>
        public string ChokusosakiMei1 { get; set; } = string.Empty;

        /// <summary>直送先名２</summary>
        public string ChokusosakiMei2 { get; set; } = string.Empty;

        /// <summary>直送先の敬称</summary>
        public string ChokusosakiKeisyo { get; set; } = string.Empty;

        /// <summary>日付（売上日・入金日）</summary>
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

        /// <summary>売上の金額（明細）</summary>
        public decimal Genkin { get; set; }

        /// <summary>合計（伝票計・納入先計・期間計の税抜の額）</summary>
        public decimal Gokei { get; set; }

        /// <summary>外税の合計</summary>
        public decimal SotoZeiGokei { get; set; }

        /// <summary>内税の合計</summary>
        public decimal UchiZeiGokei { get; set; }

        /// <summary>外税の端数の調整額</summary>
        public decimal Hoseigaku { get; set; }

        /// <summary>内税の端数の調整額</summary>
        public decimal UchiZeiHoseigaku { get; set; }

        /// <summary>税率（%）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税の種類（標準・軽減）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>税込の区分（軽減税率の明細か）</summary>
        public TaxType ZeikomiKubun { get; set; }

        /// <summary>入金種別</summary>
        public PaymentType NyukinSyubetu { get; set; }

        /// <summary>入金の額（種別ごと：現金は Genkin）</summary>
        public decimal Kogite { get; set; }

        /// <summary>振込</summary>
        public decimal Furikomi { get; set; }

        /// <summary>手形</summary>
        public decimal Tegata { get; set; }

        /// <summary>相殺</summary>
        public decimal Sosai { get; set; }

        /// <summary>値引</summary>
        public decimal Nebiki { get; set; }

        /// <summary>その他</summary>
        public decimal Sonota { get; set; }

        /// <summary>電子記録債権</summary>
        public decimal Densai { get; set; }

        /// <summary>手形の期日</summary>
        public IntDate TegataKijitsu { get; set; }

        /// <summary>支払の期日（振込）</summary>
        public IntDate ShiharaiKijitsu { get; set; }

        /// <summary>期間計の行の種類（KikankeiHensyu の値）</summary>
        public short KikankeiHensyuType { get; set; }

        /// <summary>期間計：税抜の売上</summary>
        public decimal CalcKingakuZeinuki { get; set; }

        /// <summary>期間計：税込の売上</summary>
        public decimal CalcKingakuZeikomi { get; set; }

        /// <summary>期間計：非課税の売上</summary>
        public decimal CalcKingakuMuzei { get; set; }
    }
}

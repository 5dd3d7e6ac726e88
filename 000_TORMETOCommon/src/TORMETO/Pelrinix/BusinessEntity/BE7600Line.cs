/*
 * Describes one printed row of the purchase or sales ledger. DataKubun decides which fields the
 * row uses. The nested enums classify row kinds, adjustment kinds, breakdown kinds and tax
 * treatment. Many extra names in these enums share the stored integers, so each ledger keeps its
 * own vocabulary over one numbering. Because names share values, ToString may return a different
 * name than the one assigned, so code should compare values.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入帳（S7600）・売上帳（H7600）の１行です：伝票の見出し、明細、伝票計・日計・期間合計（税率ごとと全体）、種類ごとの内訳。
    /// 取引先の項目は仕入側・売上側の行（<see cref="BES7600"/>・BEH7600）が持ちます。
    /// </summary>
    [Serializable]
    public abstract class BE7600Line : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>伝票の見出し（伝票No.・部門・担当・取引先：伝票の行）</summary>
            Header = 0,
            /// <summary>伝票の明細</summary>
            Syousai = 1,
            /// <summary>伝票計（伝票ごとの帳票では伝票１枚の行）：税率ごと</summary>
            DenpyoTotal1 = 2,
            /// <summary>伝票計：伝票全体</summary>
            DenpyoTotalizer1 = 3,
            /// <summary>日計：税率ごと</summary>
            DayTotal1 = 4,
            /// <summary>日計：日全体</summary>
            DayTotalizer1 = 5,
            /// <summary>期間合計（キー１ごと）：税率ごと</summary>
            Key1Total = 6,
            /// <summary>期間合計（キー１ごと）：全体</summary>
            Key1Totalizer = 7,
            /// <summary>種類（仕入・返品・値引・雑・諸口）ごとの内訳</summary>
            Uchiwake = 8,

            // S7600 の名前（別名・別の版の値）：品名ごとの帳票（伝票の行・伝票計・日計・期間合計と、その全体の行）、
            // 伝票ごと・日ごとの帳票（伝票の行・日計・合計と、その全体の行）
            ShiwakeData = Header,
            /// <summary>
            /// Denpyo (2), DenpyoDaihyoHoka (3), Hi (4), HiDaihyoHoka (5), Ki (6) and KiDaihyoHoka
            /// (7) match the per-tax-rate and whole-total kinds in the same order. Each per-rate
            /// kind is an even number, and its whole total is the next odd number.
            /// </summary>
            Denpyo = DenpyoTotal1,
            DenpyoDaihyoHoka = DenpyoTotalizer1,
            Hi = DayTotal1,
            /// <summary>
            /// Seikyu is another name for 4, so it is equal to Hi and DayTotal1 and cannot be told
            /// apart from them once stored.
            /// </summary>
            Seikyu = DayTotal1,
            HiDaihyoHoka = DayTotalizer1,
            Ki = Key1Total,
            KiDaihyoHoka = Key1Totalizer,
            /// <summary>
            /// Normal, Nikei and Gokei reuse 2, 4 and 6. The matching Cyosei names reuse 3, 5 and
            /// 7. For example, Nikei (4) and CyoseiNikei (5) are the same values as DayTotal1 and
            /// DayTotalizer1.
            /// </summary>
            Normal = DenpyoTotal1,
            Cyoseigaku = DenpyoTotalizer1,
            Nikei = DayTotal1,
            CyoseiNikei = DayTotalizer1,
            Gokei = Key1Total,
            CyoseiGokei = Key1Totalizer,

            // H7600 の名前（別名・別の版の値）：売上帳の伝票の見出し・計・内訳の行（品名ごと）、伝票の行・日計・合計（伝票ごと・日ごと）
            DenpyoHeader = Header,
            /// <summary>
            /// The RT-numbered names follow the same sequence. RT1 to RT6 map to the values 2 to 7
            /// in order, and UchiwakeGyo stays at 8.
            /// </summary>
            DenpyoGoukeiRT1 = DenpyoTotal1,
            DenpyoGoukeiRT2 = DenpyoTotalizer1,
            HidukeGoukeiRT3 = DayTotal1,
            HidukeGoukeiRT4 = DayTotalizer1,
            KikanGoukeiRT5 = Key1Total,
            KikanGoukeiRT6 = Key1Totalizer,
            UchiwakeGyo = Uchiwake,
            /// <summary>
            /// The Japanese identifiers are ordinary C# enum members. For example, 日付区切 equals
            /// Header (0) and 明細内訳 equals Uchiwake (8), so they compare equal to the English-named
            /// members.
            /// </summary>
            日付区切 = Header,
            明細 = Syousai,
            明細内訳 = Uchiwake,
            単位小計 = DenpyoTotal1,
            単位小計_S = DenpyoTotalizer1,
            日計 = DayTotal1,
            日計_S = DayTotalizer1,
            期間小計 = Key1Total,
            期間小計_S = Key1Totalizer,
            /// <summary>
            /// Uriage and Shiire are row-kind values here, 2 and 3. They are not the UchiwakeType
            /// members of the same name, which are 0 and 0.
            /// </summary>
            Uriage = DenpyoTotal1,
            Shiire = DenpyoTotalizer1,
            Sum = DayTotal1,
            /// <summary>
            /// The CyoseiHasu names are the odd, whole-total kinds: SumCyoseiHasu is 5 and
            /// RuikeiSumCyoseiHasu is 7.
            /// </summary>
            SumCyoseiHasu = DayTotalizer1,
            RuikeiSum = Key1Total,
            RuikeiSumCyoseiHasu = Key1Totalizer,
        }

        /// <summary>調整額の種類</summary>
        public enum ChoseigakuType
        {
            /// <summary>調整なし</summary>
            Hanasu = 0,
            /// <summary>端数の調整額（伝票の計に出す）</summary>
            Kihon = 1,
            /// <summary>消費税の調整額の行</summary>
            Syouhizei = 2,

            // S7600 の名前（別名・別の版の値）：調整なし、調整あり、消費税の調整の行
            Default = Hanasu,
            /// <summary>
            /// Choseigaku, Shokei and 金額のみ調整 all equal Kihon (1). 調整 and UchizeiShire equal
            /// Syouhizei (2). Default, None and 調整しない equal 0.
            /// </summary>
            Choseigaku = Kihon,
            UchizeiShire = Syouhizei,

            // H7600 の名前（別名・別の版の値）：調整なし、調整あり（伝票の計）、消費税の調整の行
            None = Hanasu,
            調整しない = Hanasu,
            Shokei = Kihon,
            金額のみ調整 = Kihon,
            調整 = Syouhizei,
        }

        /// <summary>内訳の種類</summary>
        public enum UchiwakeType
        {
            /// <summary>仕入（売上）</summary>
            Shiire = 0,
            /// <summary>返品</summary>
            Henpin = 1,
            /// <summary>値引</summary>
            Nebikiritsu = 2,
            /// <summary>雑（マスターにない商品）</summary>
            Zatsushire = 3,
            /// <summary>諸口（諸雑費）</summary>
            RyohinHikou = 4,

            // H7600 の名前（別名・別の版の値）：売上・返品・値引・雑売上・諸口（諸掛費）
            Uriage = Shiire,
            /// <summary>
            /// Nebiki equals Nebikiritsu (2), Zatsuuriage equals Zatsushire (3) and Syozapi equals
            /// RyohinHikou (4). A breakdown kind from either ledger is therefore stored under the
            /// same number.
            /// </summary>
            Nebiki = Nebikiritsu,
            Zatsuuriage = Zatsushire,
            Syozapi = RyohinHikou,
        }

        /// <summary>税の区分</summary>
        public enum ZeiType
        {
            /// <summary>税なし（記事など）</summary>
            None = 0,
            /// <summary>外税（外税額を &lt;&gt; で出す行）</summary>
            NaiZei = 1,
            /// <summary>内税（内税額を ( ) で出す行）</summary>
            GaiZei = 2,
            /// <summary>非課税</summary>
            Hikazei = 3,
            /// <summary>免税</summary>
            Menzei = 4,
            /// <summary>仕入（計の行：税抜の内わけを出す）</summary>
            Shire = 5,
            /// <summary>良品（計の行：税抜の内わけを出す）</summary>
            Ryohin = 6,

            // S7600 の名前（別名・別の版の値）：税抜（外税）、税込（内税）
            Zeinuki = NaiZei,
            /// <summary>
            /// Zeinuki is 1 (NaiZei) and Zeinai is 2 (GaiZei). Rely on these numbers, not on how
            /// the English names read.
            /// </summary>
            Zeinai = GaiZei,

            // H7600 の名前（別名・別の版の値）：税なし、外税、内税、非課税、免税、対象外
            No = None,
            /// <summary>
            /// Soto and 外税 map to 1 (NaiZei), and Uchi and 内税 map to 2 (GaiZei). So a row set with
            /// any outside-tax name stores 1.
            /// </summary>
            Soto = NaiZei,
            Uchi = GaiZei,
            外税 = NaiZei,
            内税 = GaiZei,
            非課税 = Hikazei,
            免税 = Menzei,
            /// <summary>
            /// 対象外 shares 0 with None and No, so an out-of-scope row and a row with no tax are
            /// stored identically.
            /// </summary>
            対象外 = None,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>伝区</summary>
        public Denku denku { get; set; }

        /// <summary>伝票の ID（同じ伝票の行は同じ値）</summary>
        public int HeaderId { get; set; }

        /// <summary>伝票 No.</summary>
        public int DenpyoNo { get; set; }

        /// <summary>部門コード</summary>
        public string BumonCode { get; set; }

        /// <summary>担当者コード</summary>
        public string TantosyaCode { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー１の名称２</summary>
        public string Key1Mei2 { get; set; }

        /// <summary>区</summary>
        public Ku Ku { get; set; }

        /// <summary>マスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁</summary>
        public int IrisuKeta { get; set; }

        /// <summary>箱数</summary>
        public decimal Hakosu { get; set; }

        /// <summary>箱数の小数桁</summary>
        public int HakosuKeta { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁</summary>
        public int SuryoKeta { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁</summary>
        public int TankaKeta { get; set; }

        /// <summary>金額</summary>
        public decimal kingaku { get; set; }

        /// <summary>税率（%）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税率の種類（標準・軽減）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>税の区分</summary>
        public ZeiType ZeiKubun { get; set; }

        /// <summary>外税額</summary>
        public decimal SotoZeigaku2 { get; set; }

        /// <summary>内税額</summary>
        public decimal UchiZeigaku2 { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; }

        /// <summary>外税の調整額の種類</summary>
        public ChoseigakuType ChoseigakuFlag { get; set; }

        /// <summary>内税の調整額の種類</summary>
        public ChoseigakuType UchiZeiChoseigakuFlag { get; set; }

        /// <summary>外税の調整額</summary>
        public decimal Hosei { get; set; }

        /// <summary>内税の調整額</summary>
        public decimal UchiZeiHosei { get; set; }

        /// <summary>外税の調整額の計（期間内）</summary>
        public decimal HoseiKikanNaiGokei { get; set; }

        /// <summary>外税の調整額の計（期間外）</summary>
        public decimal HoseiKikanGaiGokei { get; set; }

        /// <summary>内税の調整額の計（期間内）</summary>
        public decimal UchiZeiHoseiKikanNaiGokei { get; set; }

        /// <summary>内税の調整額の計（期間外）</summary>
        public decimal UchiZeiHoseiKikanGaiGokei { get; set; }

        /// <summary>内訳の種類（内訳の行）</summary>
        public UchiwakeType UchiwakeSyubetsu { get; set; }

        /// <summary>外税額（伝票ごと・日ごとの行）</summary>
        public decimal SotoZeigaku { get; set; }

        /// <summary>内税額（伝票ごと・日ごとの行）</summary>
        public decimal UchiZeigaku { get; set; }

        /// <summary>合計（金額と外税額：伝票ごと・日ごとの行）</summary>
        public decimal Gokei { get; set; }

        /// <summary>伝票の枚数（伝票ごと・日ごとの行）</summary>
        public int DenpyoMaisu { get; set; }

        /// <summary>伝票の消費税の計算（外税か：伝票ごとの行）</summary>
        public CalcTaxKan ZeiTsuchi { get; set; }
    }
}

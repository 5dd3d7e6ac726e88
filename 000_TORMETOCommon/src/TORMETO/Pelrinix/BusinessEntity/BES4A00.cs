/*
 * Describes one row of the purchase detail list. DataKubun tells a consumer whether the row is a
 * key heading, a purchase item, one of the voucher-total lines, or a key or period total, and the
 * same class carries the fields for all of them. Tax figures are kept apart as 外税, 内税, their
 * totals and 税率, matching the per-rate breakdown row kinds. Decimal-digit fields (…Keta) sit
 * beside each quantity, count and price. The class holds values only and provides a typed Clone.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入明細表の１行（キーの見出し、仕入の明細、伝票計、キーの計、期間の合計）です。
    /// </summary>
    [Serializable]
    public class BES4A00 : BusinessEntityBase
    {
        /// <summary>
        /// 行の種類。ビジネスコンポーネントが返す呼び名（通常・スポット・伝票・計・ブレイク）が元で、
        /// 画面（Shiresaki*/Kikan*）、印刷の行の種類（Key*/Kikan*/Denpyo*）、仕入先別・商品別の印刷（Syukei*/Calc*）での呼び名は別名です。
        /// </summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し</summary>
            通常 = 1,
            /// <summary>
            /// Value 1, with ShiresakiKey and Key2 as aliases, so comparing DataKubun with any of
            /// the three gives the same result. The enum default 0 has no name, so a new row's
            /// DataKubun matches no member until it is set.
            /// </summary>
            ShiresakiKey = 通常, Key2 = 通常,

            /// <summary>仕入の明細</summary>
            スポット = 10,
            /// <summary>
            /// Value 10 for item rows. Meisai and ShiresakiMeisai are the same value, so code using
            /// either name treats the row alike.
            /// </summary>
            ShiresakiMeisai = スポット, Meisai = スポット,

            /// <summary>伝票計の１行目（金額）</summary>
            伝票１行目 = 20,
            /// <summary>
            /// The voucher-total lines occupy 20 to 24, so a range test of 20 &lt;= value &lt; 30
            /// selects every voucher-total row. Value 20 is the amount line.
            /// </summary>
            ShireSyouhinMeisai = 伝票１行目, Denpyogokei = 伝票１行目, DenpyoShukei = 伝票１行目,
            /// <summary>伝票計の２行目（消費税）</summary>
            伝票２行目 = 21,
            /// <summary>
            /// Value 21 is the tax line of the voucher total, and Shohizei, Denpyoshokei and
            /// ShireBunruiMeisai all resolve to it.
            /// </summary>
            ShireBunruiMeisai = 伝票２行目, Denpyoshokei = 伝票２行目, Shohizei = 伝票２行目,
            /// <summary>伝票計の注記の行</summary>
            伝票計行 = 22,
            /// <summary>
            /// Value 22 is the note line. Calc is only the name the per-supplier and per-product
            /// printing uses for it, not a separate kind.
            /// </summary>
            Torihikisai = 伝票計行, Kingakuzeikeikeigokei = 伝票計行, Calc = 伝票計行,
            /// <summary>伝票計の税率別内訳（金額）</summary>
            伝票１行目税率 = 23,
            /// <summary>
            /// Values 23 and 24 hold the per-rate breakdown of the voucher total. KikanMeisai here
            /// equals 23, a voucher-total rate row, not a period row.
            /// </summary>
            KikanMeisai = 伝票１行目税率, Kazeikeigokei = 伝票１行目税率, ZeiRitsuKei = 伝票１行目税率,
            /// <summary>伝票計の税率別内訳（消費税）</summary>
            伝票２行目税率 = 24,
            /// <summary>
            /// Value 24 is the tax line of the per-rate breakdown; KikanBunruiMeisai and Calcmei
            /// both equal it.
            /// </summary>
            KikanBunruiMeisai = 伝票２行目税率, Kazeikeishokei = 伝票２行目税率, Calcmei = 伝票２行目税率,

            /// <summary>キー２の計</summary>
            計１ = 30,
            /// <summary>
            /// The key-2 totals use 30 to 33, and the units digit picks the line: 0 amount, 1
            /// per-rate breakdown, 2 tax, 3 per-rate tax. The key-1 group (40s) and the period
            /// group (50s) follow the same pattern.
            /// </summary>
            ShiresakiKeyTotal = 計１, Key2GokeiNormal = 計１, Syukei = 計１,
            /// <summary>キー２の計の税率別内訳</summary>
            ブレイク１計 = 31,
            /// <summary>
            /// Value 31, with Key2GokeiMarks, Syukei3 and ShireBunruiKeyTotal as aliases. Syukei3
            /// is 31 while Syukei3mei is 51, so the digit in a Syukei name does not tell the group.
            /// </summary>
            ShireBunruiKeyTotal = ブレイク１計, Key2GokeiMarks = ブレイク１計, Syukei3 = ブレイク１計,
            /// <summary>キー２の計の消費税</summary>
            ブレイク１小 = 32,
            /// <summary>
            /// Value 32. Key2HeikinTanka is the same value as the key-2 tax line, so testing for it
            /// matches those tax rows; there is no separate value for it.
            /// </summary>
            ShiresakiKeySyohizei = ブレイク１小, Key2HeikinTanka = ブレイク１小, SyukeiZei = ブレイク１小,
            /// <summary>キー２の計の税率別内訳の消費税</summary>
            ブレイク１税率小 = 33,
            /// <summary>
            /// Value 33 is the last key-2 line; Key2HeikinKingaku and Calcmei2 are the same value.
            /// </summary>
            ShireBunruiKeySyohizei = ブレイク１税率小, Key2HeikinKingaku = ブレイク１税率小, Calcmei2 = ブレイク１税率小,

            /// <summary>キー１の計</summary>
            計２ = 40,
            /// <summary>
            /// Value 40 starts the key-1 totals; Syukei2 and Key1GokeiNormal equal it.
            /// </summary>
            ShiresakiKeySaiSum = 計２, Key1GokeiNormal = 計２, Syukei2 = 計２,
            /// <summary>キー１の計の税率別内訳</summary>
            ブレイク２計 = 41,
            /// <summary>
            /// Value 41; Syukei2mei and Key1GokeiMarks share it.
            /// </summary>
            ShiresakiKeyZeiritsuBetsuSum = ブレイク２計, Key1GokeiMarks = ブレイク２計, Syukei2mei = ブレイク２計,
            /// <summary>キー１の計の消費税</summary>
            ブレイク２小 = 42,
            /// <summary>
            /// Value 42 is the key-1 tax line; Key1HeikinTanka and Syukei2Zei are aliases.
            /// </summary>
            ShiresakiSyohizeiSaiSum = ブレイク２小, Key1HeikinTanka = ブレイク２小, Syukei2Zei = ブレイク２小,
            /// <summary>キー１の計の税率別内訳の消費税</summary>
            ブレイク２税率小 = 43,
            /// <summary>
            /// Value 43. As in the key-2 group, Key1HeikinKingaku is a name for the per-rate tax
            /// line, not a value of its own.
            /// </summary>
            ShiresakiSyohizeiZeiritsuBetsuSum = ブレイク２税率小, Key1HeikinKingaku = ブレイク２税率小, Syukei2mei2 = ブレイク２税率小,

            /// <summary>期間の合計</summary>
            計３ = 50,
            /// <summary>
            /// Value 50 starts the period totals. Gokei as a DataKubun name equals KikanSaiSum and
            /// KikanGokeiNormal, and it is unrelated to the row's Gokei amount property.
            /// </summary>
            KikanSaiSum = 計３, KikanGokeiNormal = 計３, Gokei = 計３,
            /// <summary>期間の合計の税率別内訳</summary>
            ブレイク３計 = 51,
            /// <summary>
            /// Value 51. Syukei3mei belongs to the period group even though Syukei3 is 31.
            /// </summary>
            KikanZeiritsuBetsuSum = ブレイク３計, KikanGokeiMarks = ブレイク３計, Syukei3mei = ブレイク３計,
            /// <summary>期間の合計の消費税</summary>
            ブレイク３小 = 52,
            /// <summary>
            /// Value 52 has only two aliases, so the Syukei-style naming has no name for the period
            /// tax line; use ブレイク３小 or KikanSyohizeiSaiSum.
            /// </summary>
            KikanSyohizeiSaiSum = ブレイク３小, KikanHeikinTanka = ブレイク３小,
            /// <summary>期間の合計の税率別内訳の消費税</summary>
            ブレイク３税率小 = 53,
            /// <summary>
            /// Value 53 is the highest. Enum.ToString on any shared value here returns one of its
            /// names with no defined choice, and a switch cannot have two labels for one value, so
            /// compare values rather than name text.
            /// </summary>
            KikanSyohizeiZeiritsuBetsuSum = ブレイク３税率小, KikanHeikinKingaku = ブレイク３税率小, Syukei3mei2 = ブレイク３税率小,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>相手先ID</summary>
        public int AitesakiId { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; }

        /// <summary>部門コード</summary>
        public string BumonCode { get; set; }

        /// <summary>ChumonNo</summary>
        public int ChumonNo { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>伝区</summary>
        public Denku Denku { get; set; }

        /// <summary>売上番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>売上番号２</summary>
        public string DenpyoNo2 { get; set; }

        /// <summary>合計（金額＋外税）</summary>
        public decimal Gokei { get; set; }

        /// <summary>箱数</summary>
        public decimal Hakosu { get; set; }

        /// <summary>箱数の小数桁</summary>
        public int HakosuKeta { get; set; }

        /// <summary>伝票の識別</summary>
        public int HeaderId { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁</summary>
        public int IrisuKeta { get; set; }

        /// <summary>伝票の最初の明細なら true</summary>
        public bool IsFirstMeisai { get; set; }

        /// <summary>計の最初の行なら true</summary>
        public bool IsTopTotal { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー１の名称２</summary>
        public string Key1Mei2 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>区</summary>
        public Ku Ku { get; set; }

        /// <summary>ロットの有効期限</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>ロット番号</summary>
        public string LotNo { get; set; }

        /// <summary>マスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>商品のマスター区分</summary>
        public MasterType MasterKubunSyohin { get; set; }

        /// <summary>NyukaHoho</summary>
        public ArrivalMethod NyukaHoho { get; set; }

        /// <summary>プロジェクトコード</summary>
        public string ProCode { get; set; }

        /// <summary>プロジェクト名</summary>
        public string ProMei { get; set; }

        /// <summary>Seisanbi</summary>
        public IntDate Seisanbi { get; set; }

        /// <summary>科目（仕入・仕入以外）</summary>
        public FlId ShireKamoku { get; set; }

        /// <summary>仕入項目１</summary>
        public decimal ShireKomoku1 { get; set; }

        /// <summary>仕入項目２</summary>
        public decimal ShireKomoku2 { get; set; }

        /// <summary>仕入項目３</summary>
        public decimal ShireKomoku3 { get; set; }

        /// <summary>ShireZeiSyubetsu</summary>
        public TaxKind ShireZeiSyubetsu { get; set; }

        /// <summary>Shirebi</summary>
        public IntDate Shirebi { get; set; }

        /// <summary>ShiresakiCode</summary>
        public string ShiresakiCode { get; set; }

        /// <summary>ShiresakiMei1</summary>
        public string ShiresakiMei1 { get; set; }

        /// <summary>ShiresakiMei2</summary>
        public string ShiresakiMei2 { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>外税の合計</summary>
        public decimal SotoZeiGokei { get; set; }

        /// <summary>外税額</summary>
        public decimal SotoZeigaku { get; set; }

        /// <summary>スポット得意先名１</summary>
        public string SpotMei1 { get; set; }

        /// <summary>スポット得意先名２</summary>
        public string SpotMei2 { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁</summary>
        public int SuryoKeta { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品項目１</summary>
        public decimal SyohinKomoku1 { get; set; }

        /// <summary>商品項目２</summary>
        public decimal SyohinKomoku2 { get; set; }

        /// <summary>商品項目３</summary>
        public decimal SyohinKomoku3 { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>単位区分</summary>
        public PkbnType TaniKubun { get; set; }

        /// <summary>単位区分１の数量</summary>
        public decimal TaniKubun1Suryo { get; set; }

        /// <summary>単位区分１の数量の小数桁</summary>
        public int TaniKubun1SuryoKeta { get; set; }

        /// <summary>単位区分１の単位</summary>
        public string TaniKubun1Tani { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁</summary>
        public int TankaKeta { get; set; }

        /// <summary>担当者コード</summary>
        public string TantosyaCode { get; set; }

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; }

        /// <summary>内税の合計</summary>
        public decimal UchiZeiGokei { get; set; }

        /// <summary>内税額</summary>
        public decimal UchiZeigaku { get; set; }

        /// <summary>消費税の計算・表示の区分</summary>
        public ZeiCalcOutputType ZeiCalcOutput { get; set; }

        /// <summary>税率</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税込区分</summary>
        public TaxType ZeikomiKubun { get; set; }

        /// <summary>複製します。</summary>
        public new BES4A00 Clone()
        {
            // Hides the base Clone with new and casts its result to BES4A00. Through a
            // BusinessEntityBase reference the base Clone runs instead, and the cast throws
            // InvalidCastException if another type comes back.
            return (BES4A00)base.Clone();
        }
    }
}

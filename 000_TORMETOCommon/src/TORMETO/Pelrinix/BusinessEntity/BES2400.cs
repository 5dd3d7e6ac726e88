/*
 * Holds one row of the shipment list as a serializable entity. DataKubun says whether the row is a
 * key 2 heading, a per-key-3 shipment total, one of the added product lines, or a key 2, key 1 or
 * period total, and the key, product, lot, address and amount fields carry what that row shows.
 * Kikaku, Qty and Amount have no storage of their own: they read and write KikakuKataban, Syukasu
 * and Kingaku. The enum gives screen, print and Excel names to shared numbers. Clone returns a
 * typed copy through the base class.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 出荷一覧表の１行（キー２の見出し、キー３ごとの出荷の集計、キー２・キー１の計、期間合計）です。
    /// </summary>
    [Serializable]
    public class BES2400 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・印刷・Excel で呼び名が違うものは別名です。Excel にはこの値を出します）</summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し（■ の行）</summary>
            Key2Header = 1,
            /// <summary>
            /// Every alias here shares the number 1 with Key2Header, so a switch can carry only one
            /// of these names as a case label, and Enum.ToString on the value may return any of
            /// them, so code that writes the kind out should rely on the number. No member is 0, so
            /// a new row's DataKubun matches none of them until it is set.
            /// </summary>
            Key2Start = Key2Header,
            SubItem = Key2Header,
            KanzanKei = Key2Header,

            /// <summary>キー３ごとの出荷の集計（明細）</summary>
            Data = 10,
            /// <summary>
            /// Data and its three aliases all equal 10, so comparing DataKubun with DefaultLine or
            /// Key1Kei is the same test as comparing it with Data, whatever those names suggest.
            /// </summary>
            Meisai = Data,
            DefaultLine = Data,
            Key1Kei = Data,

            /// <summary>管理外（マスターにない商品・得意先）の明細</summary>
            KanriGaiMeisai = 11,
            /// <summary>
            /// KanriGaiMeisai is 11, so Kei here means the unmanaged detail row and not a total;
            /// the totals start at 20.
            /// </summary>
            SyohinScd = KanriGaiMeisai,
            CondHit = KanriGaiMeisai,
            Kei = KanriGaiMeisai,

            /// <summary>商品名２の行（画面で明細の下に足します）</summary>
            Key3SyohinMei2 = 12,
            HinbanMei = Key3SyohinMei2,

            /// <summary>規格・型番、カラー、サイズの行（画面で明細の下に足します）</summary>
            Key3KikakuKatabanKikaku = 13,
            Kikaku_Color_Size = Key3KikakuKatabanKikaku,

            /// <summary>規格・型番だけの行（別の版の行。この版では作りません）</summary>
            Kikaku = 14,
            /// <summary>カラーだけの行（別の版の行。この版では作りません）</summary>
            Color = 15,
            /// <summary>サイズだけの行（別の版の行。この版では作りません）</summary>
            Size = 16,

            /// <summary>キー２の計</summary>
            Key2Total = 20,
            /// <summary>
            /// MainasuKei and SubItemToral are both 20, so a check for either one is a check for
            /// Key2Total.
            /// </summary>
            SubItemToral = Key2Total,
            MainasuKei = Key2Total,

            /// <summary>キー１の計</summary>
            Key1Total = 30,
            /// <summary>
            /// SyusenkiKei and SubToral both equal 30, the key 1 total.
            /// </summary>
            SubToral = Key1Total,
            SyusenkiKei = Key1Total,

            /// <summary>期間合計</summary>
            KikanTotal = 40,
            /// <summary>
            /// SokeiKei and TotalToral both equal 40, the period total, the highest value in the
            /// enum.
            /// </summary>
            TotalToral = KikanTotal,
            SokeiKei = KikanTotal,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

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

        /// <summary>キー３のコード</summary>
        public string Key3Code { get; set; }

        /// <summary>キー３の名称１</summary>
        public string Key3Mei1 { get; set; }

        /// <summary>キー３の名称２</summary>
        public string Key3Mei2 { get; set; }

        /// <summary>商品コード（ロットのキーの行では、そのロットの商品）</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品コード（管理外の商品は <c>DefaultSetting.VENDARTICLECODE_NOTMANAGED</c>）</summary>
        public string VendArticleCode { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>規格（規格・型番と同じ値です）</summary>
        public string Kikaku
        {
            // Kikaku reads and writes KikakuKataban, so setting either name changes both.
            get { return this.KikakuKataban; }
            set { this.KikakuKataban = value; }
        }

        /// <summary>カラー</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>商品区分１</summary>
        public string SyohinKubun1 { get; set; }

        /// <summary>商品区分２</summary>
        public string SyohinKubun2 { get; set; }

        /// <summary>倉庫</summary>
        public string Soko { get; set; }

        /// <summary>棚番</summary>
        public string Tanaban { get; set; }

        /// <summary>ロットNo</summary>
        public string LotNo { get; set; }

        /// <summary>ロットの有効期限</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>ロットの有効期限の表示用文字列</summary>
        public string LotYukoKigen { get; set; }

        /// <summary>敬称</summary>
        public string Keisyo { get; set; }

        /// <summary>郵便番号</summary>
        public string PostalCode { get; set; }

        /// <summary>住所１</summary>
        public string Address1 { get; set; }

        /// <summary>住所２</summary>
        public string Address2 { get; set; }

        /// <summary>電話番号</summary>
        public string Tel { get; set; }

        /// <summary>集計した出荷明細の件数の表示用文字列</summary>
        public string ProperCountText { get; set; }

        /// <summary>出荷数</summary>
        public decimal Syukasu { get; set; }

        /// <summary>出荷数の小数桁数（集計した明細の最大。数量のない行は -1）</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>数量（出荷数の別の版の呼び名）</summary>
        public decimal Qty
        {
            // Qty reads and writes Syukasu directly, so if a row sets Qty and later Syukasu, only
            // the last value is kept.
            get { return this.Syukasu; }
            set { this.Syukasu = value; }
        }

        /// <summary>金額（別の版の呼び名）</summary>
        public decimal Amount
        {
            // Amount uses the same storage as Kingaku, so a total added through Amount shows up in
            // Kingaku.
            get { return this.Kingaku; }
            set { this.Kingaku = value; }
        }

        /// <summary>自社の事業者ID（電子取引の当事者）</summary>
        public string CompanyId { get; set; }

        /// <summary>相手の事業者ID（電子取引の当事者）</summary>
        public string CompanyIdTo { get; set; }

        /// <summary>自社の事業者番号（流通BMS番号）</summary>
        public string OwnEnterpriseId { get; set; }

        /// <summary>Excel に出す事業者番号（同一事業者なら【同一事業者】）</summary>
        public string OwnEnterpriseIdTo { get; set; }

        /// <summary>複製します。</summary>
        public new BES2400 Clone()
        {
            // The new modifier hides the base Clone only for callers that hold a BES2400
            // reference. A call through a BusinessEntityBase reference runs the base method
            // directly.
            return (BES2400)base.Clone();
        }
    }
}

/*
 * Carries one row of the shipment detail list. DataKubun tells which kind of row it is: a Key2
 * heading, a shipment detail, one of the two slip-total lines, a Key2 or Key1 total, or the period
 * total. The other fields hold the slip, destination, item and amount values shown on that row,
 * with separate decimal-place counts for quantity-like values. Clone returns a typed copy made by
 * the base class.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 出荷明細表の１行（キー２の見出し、出荷の明細、伝票計、キー２・キー１の計、期間合計）です。
    /// </summary>
    [Serializable]
    public class BES2300 : BusinessEntityBase
    {
        /// <summary>行の種類（Excel にはこの値を出します。伝票計は 11、キー２の計 20、キー１の計 30、期間合計 40）</summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し（次のキー２へ）</summary>
            DenpyoIscContinue = 0,
            /// <summary>
            /// The aliases here and below share their group's number. So a comparison such as
            /// DataKubun == Denpyo is true for a Key2 heading row; tell rows apart by number, not
            /// by alias name.
            /// </summary>
            Kyuusiwake = DenpyoIscContinue,
            Denpyo = DenpyoIscContinue,

            /// <summary>出荷の明細</summary>
            TargetData = 10,
            /// <summary>
            /// Detail rows are 10. The only kind below it is the heading (0), and every kind above
            /// it is a total, for example Key2Summary at 20.
            /// </summary>
            Meisai = TargetData,
            TotalDenpyoHoka = TargetData,

            /// <summary>伝票計の１行目</summary>
            Denpyo1 = 11,
            /// <summary>
            /// Slip totals use 11 and 12 for their two lines. Aliases such as DenpyoTotal and
            /// Key3Total map onto these, so Key3Total equals Denpyo2, value 12.
            /// </summary>
            TyuukeiNaiyou = Denpyo1,
            DenpyoKensu = Denpyo1,
            DenpyoTotal = Denpyo1,

            /// <summary>伝票計の２行目</summary>
            Denpyo2 = 12,
            TyuukeiNaiyou1 = Denpyo2,
            DenpyoSuryo = Denpyo2,
            Key3Total = Denpyo2,

            /// <summary>キー２の計</summary>
            Key2Summary = 20,
            /// <summary>
            /// Enum.ToString may return any of the names that share a value, so printing a
            /// DataKubun by name can show an alias instead of the group's main name.
            /// </summary>
            TyuukeiNaiyouKoshoto = Key2Summary,
            Shukeisha = Key2Summary,
            Key2Total = Key2Summary,

            /// <summary>キー１の計</summary>
            Key1Summary = 30,
            TyuukeiBunrui = Key1Summary,
            Shisho = Key1Summary,
            Key1Total = Key1Summary,

            /// <summary>期間合計</summary>
            KikanTotal = 40,
            /// <summary>
            /// 40 is the largest value in the enum, so the period total sorts after every other row
            /// kind.
            /// </summary>
            Goukei = KikanTotal,
            CalcGoukei = KikanTotal,
            GrandTotal = KikanTotal,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>伝票のID（出荷伝票の画面で開く伝票）</summary>
        public int HeaderId { get; set; }

        /// <summary>伝票の１行目の明細なら true（日付・伝票No・部門・担当者はこの行にだけ出します）</summary>
        public bool IsFirstMeisai { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名前</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名前１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名前２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>出荷日</summary>
        public IntDate Syukabi { get; set; }

        /// <summary>伝票No</summary>
        public int DenpyoNo { get; set; }

        /// <summary>部門コード</summary>
        public string BumonCode { get; set; }

        /// <summary>担当者コード</summary>
        public string TantosyaCode { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>出荷先コード</summary>
        public string SyukasakiCode { get; set; }

        /// <summary>出荷先名１</summary>
        public string SyukasakiMei1 { get; set; }

        /// <summary>出荷先名２</summary>
        public string SyukasakiMei2 { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名（伝票計の行では伝票計の見出し）</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>カラー</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>ロットNo</summary>
        public string LotNo { get; set; }

        /// <summary>ロットの有効期限</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁数</summary>
        public int IrisuKeta { get; set; }

        /// <summary>箱数</summary>
        public decimal Hakosu { get; set; }

        /// <summary>箱数の小数桁数</summary>
        public int HakosuKeta { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁数</summary>
        public int TankaKeta { get; set; }

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>合計（金額＋消費税）</summary>
        public decimal Gokei { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; }

        /// <summary>プロジェクトコード（なければ空文字）</summary>
        public string ProCode { get; set; } = string.Empty;

        /// <summary>プロジェクト名</summary>
        public string ProMei { get; set; }

        /// <summary>複製します。</summary>
        public new BES2300 Clone()
        {
            // The new modifier hides the base Clone, so callers get a BES2300 without casting; the
            // copy itself is made by the base class.
            return (BES2300)base.Clone();
        }
    }
}

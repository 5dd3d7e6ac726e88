/*
 * Holds one row of the bulk issue detail list. DataKubun tells whether the row is a key 2 item
 * heading, an issue detail, or a total at the item, key 1 or period level. A detail row pairs the
 * product side (receiving slip, receipt date, product code, lot, warehouse, received quantity)
 * with the material side (issue date, material code, lot, warehouse, issued quantity, unit cost,
 * amount). Each quantity, per-pack count and unit price has its own decimal-digit field for
 * formatting. Clone returns a typed copy through the base class.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 一括払出明細表の１行（製品・資材の品目の見出し、払出の明細、品目の計、集計項目の計、期間合計）です。
    /// </summary>
    [Serializable]
    public class BES2500 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>製品・資材の品目（集計項目２）の見出し</summary>
            EntityData = 1,
            /// <summary>
            /// The Japanese names are aliases that share the numbers 1 to 5. No member is 0, so a
            /// new row's DataKubun matches none of them until it is set.
            /// </summary>
            見出し = EntityData,
            詳細行 = EntityData,

            /// <summary>払出の明細</summary>
            DataKomokuMidashi = 2,
            /// <summary>
            /// 明細 and 品番計 both equal 2, the detail row, so a test for 品番計 also matches every issue
            /// detail.
            /// </summary>
            明細 = DataKomokuMidashi,
            品番計 = DataKomokuMidashi,

            /// <summary>品目（集計項目２）の計</summary>
            DataKomokuTotal = 3,
            /// <summary>
            /// 資材計 is 3 and 資材総合計 is 4, so these two material totals map onto the item total and
            /// the key 1 total.
            /// </summary>
            小計 = DataKomokuTotal,
            資材計 = DataKomokuTotal,

            /// <summary>集計項目１の計</summary>
            BunruiTotal = 4,
            中計 = BunruiTotal,
            資材総合計 = BunruiTotal,

            /// <summary>期間合計</summary>
            KikanTotal = 5,
            合計 = KikanTotal,
            期間合計 = KikanTotal,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>集計項目１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>集計項目１の名前</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>集計項目２（品目）のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>集計項目２（品目）の名前</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>製品の入荷伝票のID</summary>
        public int HeaderIDSeihin { get; set; }

        /// <summary>製品の入荷伝票No</summary>
        public int DenpyoNoSeihin { get; set; }

        /// <summary>入荷日</summary>
        public IntDate Nyukabi { get; set; }

        /// <summary>製品コード</summary>
        public string SeihinCode { get; set; }

        /// <summary>製品名</summary>
        public string SeihinMeiSyohin { get; set; }

        /// <summary>製品のロットNo</summary>
        public string SeihinLotNo { get; set; }

        /// <summary>製品のロットの有効期限</summary>
        public IntDate SeihinLotLimit { get; set; }

        /// <summary>製品の倉庫コード</summary>
        public string SokoCodeSeihin { get; set; }

        /// <summary>入荷数</summary>
        public decimal Nyukasu { get; set; }

        /// <summary>製品の数量の小数桁数</summary>
        public int SuryoKetaSeihin { get; set; }

        /// <summary>払出日</summary>
        public IntDate Haraidashibi { get; set; }

        /// <summary>資材コード</summary>
        public string ShizaiCode { get; set; }

        /// <summary>資材名</summary>
        public string ShizaiMei { get; set; }

        /// <summary>資材のロットNo</summary>
        public string ShizaiLotNo { get; set; }

        /// <summary>資材のロットの有効期限</summary>
        public IntDate ShizaiLotLimit { get; set; }

        /// <summary>資材の倉庫コード</summary>
        public string SokoCodeShizai { get; set; }

        /// <summary>払出数</summary>
        public decimal Haraidashisu { get; set; }

        /// <summary>資材の数量の小数桁数</summary>
        public int SuryoKetaShizai { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁数</summary>
        public int IrisuKeta { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>原単価</summary>
        public decimal GenTanka { get; set; }

        /// <summary>単価の小数桁数</summary>
        public int TankaKeta { get; set; }

        /// <summary>金額（払出数×原単価）</summary>
        public decimal Kingaku { get; set; }

        /// <summary>複製します。</summary>
        public new BES2500 Clone()
        {
            // Hides the base Clone for callers typed as BES2500 and casts the base copy to this
            // type.
            return (BES2500)base.Clone();
        }
    }
}

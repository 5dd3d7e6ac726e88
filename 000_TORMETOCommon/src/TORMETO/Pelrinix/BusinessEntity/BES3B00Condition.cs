/*
 * Holds the print settings for the arrangement detail list: ranges for arrangement date,
 * arrangement No and delivery date, plus separate product and material column switches. The
 * constructor sets the inherited totaling keys, and each Is...Empty property folds one date pair
 * into a single test.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 手配明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES3B00Condition : BEPelrinixConditionBase
    {
        /// <summary>コンストラクタ。集計項目１は「なし」、集計項目２は製品別から始めます。</summary>
        public BES3B00Condition()
        {
            // Key1 starts at KeiNashi and Key2 at SeihinKey, so a new condition groups by product
            // with no outer key until the caller changes them.
            this.Key1 = KomokuID.KeiNashi;
            this.Key2 = KomokuID.SeihinKey;
        }

        /// <summary>手配日（開始）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>手配日（終了）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>手配No（開始。0 は指定なし）</summary>
        public int CalcNoFrom { get; set; }

        /// <summary>手配No（終了。0 は指定なし）</summary>
        public int CalcNoTo { get; set; }

        /// <summary>納期（開始）</summary>
        public IntDate NokiFrom { get; set; }

        /// <summary>納期（終了）</summary>
        public IntDate NokiTo { get; set; }

        /// <summary>手配日の指定がなければ true</summary>
        public bool IsCalcDateEmpty
        {
            // True only if both ends are empty; one set end gives false. The arrangement No range
            // uses 0 for "not set", and no property here folds that pair.
            get { return this.CalcDateFrom.IsEmpty() && this.CalcDateTo.IsEmpty(); }
        }

        /// <summary>納期の指定がなければ true</summary>
        public bool IsNokiDateEmpty
        {
            // Reads NokiFrom and NokiTo and follows the same both-empty rule as IsCalcDateEmpty.
            get { return this.NokiFrom.IsEmpty() && this.NokiTo.IsEmpty(); }
        }

        /// <summary>製品のコードを出力するなら true</summary>
        public bool IsScdSeihin { get; set; }

        /// <summary>資材のコードを出力するなら true</summary>
        public bool IsScdShizai { get; set; }

        /// <summary>製品の単価を出力するなら true</summary>
        public bool IsTankaSeihin { get; set; }

        /// <summary>資材の単価を出力するなら true</summary>
        public bool IsTankaShizai { get; set; }

        /// <summary>製品の入荷数を出力するなら true</summary>
        public bool IsNyukasuSeihin { get; set; }

        /// <summary>資材の入荷数を出力するなら true</summary>
        public bool IsNyukasuShizai { get; set; }

        /// <summary>製品の残数を出力するなら true</summary>
        public bool IsZansuSeihin { get; set; }

        /// <summary>資材の残数を出力するなら true</summary>
        public bool IsZansuShizai { get; set; }
    }
}

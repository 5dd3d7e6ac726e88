/*
 * Holds the print conditions of the bulk issue detail list. It keeps the issue date range, the two
 * grouping keys, and paired switches that pick the columns for the product-based layout (marked
 * 製品別) and the material-based layout (marked 資材別). The constructor starts with no key 1 and the
 * product item as key 2. Eleven of the seventeen column switches start true. The six that start
 * false are both 入数 switches and the four lot number and lot expiry switches.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 一括払出明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES2500Condition : BEPelrinixConditionBase
    {
        /// <summary>コンストラクタ。集計項目１は「なし」、集計項目２は製品品目から始めます。</summary>
        public BES2500Condition()
        {
            // The product item (SeihinKomoku) is the starting key 2; key 1 stays None until a
            // caller changes it.
            this.Key1 = KomokuID.None;
            this.Key2 = KomokuID.SeihinKomoku;
        }

        /// <summary>払出日（開始）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>払出日（終了）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>製品別：伝票Noを出力するなら true</summary>
        public bool IsDenpyoNoSeihin { get; set; } = true;

        /// <summary>資材別：伝票Noを出力するなら true</summary>
        public bool IsDenpyoNoShizai { get; set; } = true;

        /// <summary>製品別：資材コードを出力するなら true</summary>
        public bool IsShizaiCode { get; set; } = true;

        /// <summary>製品別：入数を出力するなら true</summary>
        public bool IsIrisuSeihin { get; set; }

        /// <summary>資材別：入数を出力するなら true</summary>
        public bool IsIrisuShizai { get; set; }

        /// <summary>製品別：単位を出力するなら true</summary>
        public bool IsTaniSeihin { get; set; } = true;

        /// <summary>資材別：単位を出力するなら true</summary>
        public bool IsTaniShizai { get; set; } = true;

        /// <summary>製品別：単価・金額を出力するなら true</summary>
        public bool IsTankaKingakuSeihin { get; set; } = true;

        /// <summary>資材別：単価・金額を出力するなら true</summary>
        public bool IsTankaKingakuShizai { get; set; } = true;

        /// <summary>製品別：資材のロットNoを出力するなら true</summary>
        public bool IsShizaiLotNoSeihin { get; set; }

        /// <summary>製品別：資材のロットの有効期限を出力するなら true</summary>
        public bool IsShizaiLotYukoKigenSeihin { get; set; }

        /// <summary>資材別：製品コードを出力するなら true</summary>
        public bool IsSeihinCode { get; set; } = true;

        /// <summary>資材別：製品名を出力するなら true</summary>
        public bool IsSeihinMei { get; set; } = true;

        /// <summary>資材別：入荷日を出力するなら true</summary>
        public bool IsNyukabi { get; set; } = true;

        /// <summary>資材別：入荷数を出力するなら true</summary>
        public bool IsNyukasu { get; set; } = true;

        /// <summary>資材別：製品のロットNoを出力するなら true</summary>
        public bool IsSeihinLotNoShizai { get; set; }

        /// <summary>資材別：製品のロットの有効期限を出力するなら true</summary>
        public bool IsSeihinLotYukoKigenShizai { get; set; }

        /// <summary>複製します。</summary>
        public new BES2500Condition Clone()
        {
            // Casts the base copy to BES2500Condition. This method is reached only through a
            // reference of this type.
            return (BES2500Condition)base.Clone();
        }
    }
}

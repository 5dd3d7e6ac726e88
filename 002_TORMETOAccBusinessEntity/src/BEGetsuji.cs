/*
 * Holds one monthly row of the business overview: an item number and name, a carry-forward amount
 * in GetsujiKingaku0, twelve monthly amounts in GetsujiKingaku1 to GetsujiKingaku12, and a total.
 * Every amount is a plain property, so GetsujiKingakuAll is not derived from the others in this
 * class. Its value is only what a caller assigns.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 法人事業概況説明書の月別の項目
    /// </summary>
    [Serializable]
    public class BEGetsuji : BusinessEntityBase, ICloneable
    {
        /// <summary>項目番号</summary>
        public short GetsujiIndex { get; set; }

        /// <summary>項目名</summary>
        public string GetsujiName { get; set; } = string.Empty;

        /// <summary>前期繰越の金額</summary>
        public decimal GetsujiKingaku0 { get; set; }

        /// <summary>1月度の金額</summary>
        public decimal GetsujiKingaku1 { get; set; }

        /// <summary>2月度の金額</summary>
        public decimal GetsujiKingaku2 { get; set; }

        /// <summary>3月度の金額</summary>
        public decimal GetsujiKingaku3 { get; set; }

        /// <summary>4月度の金額</summary>
        public decimal GetsujiKingaku4 { get; set; }

        /// <summary>5月度の金額</summary>
        public decimal GetsujiKingaku5 { get; set; }

        /// <summary>6月度の金額</summary>
        public decimal GetsujiKingaku6 { get; set; }

        /// <summary>7月度の金額</summary>
        public decimal GetsujiKingaku7 { get; set; }

        /// <summary>8月度の金額</summary>
        public decimal GetsujiKingaku8 { get; set; }

        /// <summary>9月度の金額</summary>
        public decimal GetsujiKingaku9 { get; set; }

        /// <summary>10月度の金額</summary>
        public decimal GetsujiKingaku10 { get; set; }

        /// <summary>11月度の金額</summary>
        public decimal GetsujiKingaku11 { get; set; }

        /// <summary>12月度の金額</summary>
        public decimal GetsujiKingaku12 { get; set; }

        /// <summary>合計の金額</summary>
        public decimal GetsujiKingakuAll { get; set; }

        /// <summary>複製</summary>
        public new BEGetsuji Clone()
        {
            // Casts base.Clone to this type. Because new hides the base member, callers get a
            // BEGetsuji directly.
            return (BEGetsuji)base.Clone();
        }

        /// <summary>
        /// Lets callers that hold the object as ICloneable reach the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}

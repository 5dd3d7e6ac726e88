/*
 * Holds one numbered item of the business overview with its name and amount. GaikyoIndex is a
 * short. Clone is typed over base.Clone, with ICloneable forwarding to it.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 法人事業概況説明書の項目
    /// </summary>
    [Serializable]
    public class BEGaikyosyo : BusinessEntityBase, ICloneable
    {
        /// <summary>項目番号</summary>
        public short GaikyoIndex { get; set; }

        /// <summary>項目名</summary>
        public string GaikyoName { get; set; } = string.Empty;

        /// <summary>金額</summary>
        public decimal GaikyoKingaku { get; set; }

        /// <summary>複製</summary>
        public new BEGaikyosyo Clone()
        {
            return (BEGaikyosyo)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}

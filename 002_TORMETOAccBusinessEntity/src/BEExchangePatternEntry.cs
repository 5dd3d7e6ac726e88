/*
 * One target account line of an exchange gain/loss pattern, tied to its parent by
 * ExchangePatternId and naming a KmkId and HojoId.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 為替差損益パターンの対象科目
    /// </summary>
    [Serializable]
    public class BEExchangePatternEntry : BusinessEntityBase, ICloneable
    {
        /// <summary>為替差損益パターンID</summary>
        public int ExchangePatternId { get; set; }

        /// <summary>科目ID</summary>
        public int KmkId { get; set; }

        /// <summary>補助科目ID</summary>
        public int HojoId { get; set; }

        /// <summary>複製</summary>
        public new BEExchangePatternEntry Clone()
        {
            // Uses base.Clone, not the serializer clone the parent pattern uses. The explicit
            // ICloneable.Clone below returns the same typed copy.
            return (BEExchangePatternEntry)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}

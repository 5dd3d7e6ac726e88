/*
 * Pairs an account ID and a sub-account ID with a priority mode for totals. Clone is retyped with
 * new over base.Clone, and the explicit ICloneable.Clone forwards to it, so both return the same
 * kind of object.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金移動の科目・補助科目
    /// </summary>
    [Serializable]
    public class BEFundTradeKmk : BusinessEntityBase, ICloneable
    {
        /// <summary>集計の優先</summary>
        public CfPriorityMode CfPriorityMode { get; set; }

        /// <summary>科目ID</summary>
        public int KmkId { get; set; }

        /// <summary>補助科目ID</summary>
        public int HojoId { get; set; }

        /// <summary>複製</summary>
        public new BEFundTradeKmk Clone()
        {
            return (BEFundTradeKmk)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}

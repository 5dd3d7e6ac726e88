/*
 * Holds a month for the corporate-tax link as a Japanese-era year and a month number. The typed
 * Clone casts the result of the base Clone, and the ICloneable version forwards to it.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 法人税申告連携の月度(和暦の年と月)
    /// </summary>
    [Serializable]
    public class BEOuterMonthly : BusinessEntityBase, ICloneable
    {
        /// <summary>和暦の年(平成)</summary>
        public int WarekiYear { get; set; }

        /// <summary>月度</summary>
        public int OuterMonth { get; set; }

        /// <summary>複製</summary>
        public new BEOuterMonthly Clone()
        {
            return (BEOuterMonthly)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}

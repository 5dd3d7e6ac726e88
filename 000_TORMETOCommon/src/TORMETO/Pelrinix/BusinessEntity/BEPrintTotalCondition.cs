using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 合計欄に印字する項目です。
    /// </summary>
    [Serializable]
    public class BEPrintTotalCondition : BusinessEntityBase
    {
        /// <summary>税抜の合計を印字するなら true</summary>
        public bool IsZeinukiGokei { get; set; } = true;

        /// <summary>消費税を印字するなら true</summary>
        public bool IsSyohizei { get; set; } = true;

        /// <summary>税込の合計を印字するなら true</summary>
        public bool IsZeikomiGokei { get; set; } = true;
    }
}

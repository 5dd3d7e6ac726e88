using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細書の精算期間の支払の集計です。
    /// </summary>
    [Serializable]
    public class BES5100SKNInfo : BusinessEntityBase
    {
        /// <summary>期間の支払（調整額を含む）</summary>
        public decimal KikanShiharaiAll { get; set; }

        /// <summary>期間の支払の調整額（手数料・値引）</summary>
        public decimal KikanShiharaiChoseigaku { get; set; }
    }
}

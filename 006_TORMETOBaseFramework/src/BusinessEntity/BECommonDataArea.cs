using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データ領域(会社の年度データ)
    /// </summary>
    [Serializable]
    public class BECommonDataArea : BusinessEntityBase
    {
        /// <summary>会社の期末日(yyyyMMdd)</summary>
        [ToStringParameter]
        public int CompanyTermEnd { get; set; }
    }
}

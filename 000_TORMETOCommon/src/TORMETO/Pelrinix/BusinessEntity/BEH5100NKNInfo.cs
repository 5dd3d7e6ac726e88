using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>請求書の期間の入金の集計です。</summary>
    [Serializable]
    public class BEH5100NKNInfo : BusinessEntityBase
    {
        /// <summary>期間の入金の合計</summary>
        public decimal KikanNyukinAll { get; set; }

        /// <summary>期間の入金の調整額（相殺・値引など）</summary>
        public decimal KikanNyukinChoseigaku { get; set; }
    }
}

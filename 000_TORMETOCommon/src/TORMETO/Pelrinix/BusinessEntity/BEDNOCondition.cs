using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票番号（最終番号）を読む条件です。
    /// </summary>
    [Serializable]
    public class BEDNOCondition : BusinessEntityBase
    {
        /// <summary>伝票の種類</summary>
        public DenpyoNoFubanType dno_dkbn { get; set; }

        /// <summary>振り方</summary>
        public DenpyoNoFubanHohoType dno_hoho { get; set; }

        /// <summary>振る単位</summary>
        public DenpyoNoFubanKijunType dno_kijun { get; set; }
    }
}

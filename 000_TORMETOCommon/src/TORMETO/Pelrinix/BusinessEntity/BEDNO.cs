using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票の種類ごとの最終伝票番号です。
    /// </summary>
    [Serializable]
    public class BEDNO : BusinessEntityBase
    {
        /// <summary>伝票の種類</summary>
        public DenpyoNoFubanType dno_dkbn { get; set; }

        /// <summary>最終伝票番号</summary>
        public int dno_no { get; set; }
    }
}

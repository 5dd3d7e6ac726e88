using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門マスター（EMSB）の部門です。
    /// </summary>
    [Serializable]
    public class BEEMSB : BusinessEntityBase
    {
        /// <summary>部門コード</summary>
        public string emsb_kbn { get; set; }

        /// <summary>部門名</summary>
        public string emsb_str { get; set; }
    }
}

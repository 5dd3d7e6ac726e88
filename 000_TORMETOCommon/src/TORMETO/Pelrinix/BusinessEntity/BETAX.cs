using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 税率（税率マスターの１行）です。
    /// </summary>
    [Serializable]
    public class BETAX : BusinessEntityBase
    {
        /// <summary>税率コード</summary>
        public string ZeiRitsuCode { get; set; }

        /// <summary>税率（百分率）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税率の名称</summary>
        public string ZeiRitsuMei { get; set; }
    }
}

using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 買掛金・未払金元帳（S7300）で仕入先の情報を探す条件です。
    /// </summary>
    [Serializable]
    public class BES7300RMSInfoCondition : BusinessEntityBase
    {
        /// <summary>仕入先コード</summary>
        public string ShiresakiCode { get; set; }
    }
}

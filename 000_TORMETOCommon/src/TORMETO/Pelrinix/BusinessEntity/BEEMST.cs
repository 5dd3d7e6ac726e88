using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 担当者マスター（EMST）の担当者です。
    /// </summary>
    [Serializable]
    public class BEEMST : BusinessEntityBase
    {
        /// <summary>担当者コード</summary>
        public string emst_kbn { get; set; }

        /// <summary>担当者名</summary>
        public string emst_str { get; set; }
    }
}

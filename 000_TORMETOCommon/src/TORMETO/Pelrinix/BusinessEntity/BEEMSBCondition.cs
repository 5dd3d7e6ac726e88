using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門（区分）マスターの検索条件です。
    /// </summary>
    [Serializable]
    public partial class BEEMSBCondition : BusinessEntityBase
    {
        /// <summary>部門コード（空なら全件）</summary>
        public string emsb_kbn { get; set; }
    }
}

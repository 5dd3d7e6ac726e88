using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 直送先マスター（YMS）を読む条件です。
    /// </summary>
    [Serializable]
    public class BEYMSCondition : BusinessEntityBase
    {
        /// <summary>直送先コード（空なら全件）</summary>
        public string yms_tcd { get; set; } = string.Empty;

        /// <summary>直送先コードの比べ方（一致、以上、以下）</summary>
        public WhereQueryOperator yms_tcdOperator { get; set; }
    }
}

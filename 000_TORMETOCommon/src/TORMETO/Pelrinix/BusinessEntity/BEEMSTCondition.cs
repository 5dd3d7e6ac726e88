using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 担当者マスター（EMST） を探す条件です。
    /// </summary>
    [Serializable]
    public class BEEMSTCondition : BusinessEntityBase
    {
        /// <summary>担当者コード</summary>
        public string emst_kbn { get; set; }

        /// <summary>担当者コードの比べ方</summary>
        public WhereQueryOperator emst_kbnOperator { get; set; }
    }
}

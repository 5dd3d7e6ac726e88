using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門マスター（EMSB） を探す条件です。
    /// </summary>
    [Serializable]
    public class BEEMSBCondition : BusinessEntityBase
    {
        /// <summary>部門コード</summary>
        public string emsb_kbn { get; set; }

        /// <summary>部門コードの比べ方</summary>
        public WhereQueryOperator emsb_kbnOperator { get; set; }
    }
}

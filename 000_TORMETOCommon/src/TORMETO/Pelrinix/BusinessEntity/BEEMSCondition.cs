using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 区分マスター（EMS）を探す条件です。
    /// </summary>
    [Serializable]
    public class BEEMSCondition : BusinessEntityBase
    {
        /// <summary>区分の種類</summary>
        public EmsId ems_id { get; set; }

        /// <summary>区分の種類の比べ方</summary>
        public WhereQueryOperator ems_idOperator { get; set; }

        /// <summary>区分コード</summary>
        public string ems_kbn { get; set; }

        /// <summary>区分コードの比べ方</summary>
        public WhereQueryOperator ems_kbnOperator { get; set; }
    }
}

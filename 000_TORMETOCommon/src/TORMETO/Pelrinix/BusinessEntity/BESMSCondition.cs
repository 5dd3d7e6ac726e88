using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品マスター（SMS）を探す条件です。
    /// </summary>
    [Serializable]
    public class BESMSCondition : BusinessEntityBase
    {
        /// <summary>商品コード</summary>
        public string sms_scd { get; set; }

        /// <summary>商品コードの比べ方</summary>
        public WhereQueryOperator sms_scdOperator { get; set; }
    }
}

using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫マスター（ZMS）を探す条件です。
    /// </summary>
    [Serializable]
    public class BEZMSCondition : BusinessEntityBase
    {
        /// <summary>倉庫コード</summary>
        public string zms_souko { get; set; }

        /// <summary>倉庫コードの比べ方</summary>
        public WhereQueryOperator zms_soukoOperator { get; set; }

        /// <summary>商品コード</summary>
        public string zms_scd { get; set; }

        /// <summary>商品コードの比べ方</summary>
        public WhereQueryOperator zms_scdOperator { get; set; }
    }
}

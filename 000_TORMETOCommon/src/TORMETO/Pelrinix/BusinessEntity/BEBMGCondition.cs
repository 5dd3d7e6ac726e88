using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門グループ（BMG）を探す条件です。ID かコードで、等しいものを探します。
    /// </summary>
    [Serializable]
    public class BEBMGCondition : BusinessEntityBase
    {
        /// <summary>部門グループのID（0 は指定なし）</summary>
        public int bmg_id { get; set; }

        /// <summary>ID の比べ方</summary>
        public WhereQueryOperator bmg_idOperator { get; set; }

        /// <summary>部門グループのコード（空は指定なし）</summary>
        public string bmg_code { get; set; }

        /// <summary>コードの比べ方</summary>
        public WhereQueryOperator bmg_codeOperator { get; set; }
    }
}

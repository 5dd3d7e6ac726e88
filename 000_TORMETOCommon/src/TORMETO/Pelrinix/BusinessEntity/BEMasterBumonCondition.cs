using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門マスターの検索条件です。
    /// </summary>
    [Serializable]
    public class BEMasterBumonCondition : BusinessEntityBase
    {
        /// <summary>部門コード</summary>
        public string BumonCode { get; set; }

        /// <summary>部門コードの比べ方（None なら全件）</summary>
        public WhereQueryOperator BumonCodeOperator { get; set; }
    }
}

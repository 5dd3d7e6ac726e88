using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// プログラム構成の検索条件です。
    /// </summary>
    [Serializable]
    public class BEProgramConfigurationCondition : BusinessEntityBase
    {
        /// <summary>プログラム ID</summary>
        public string ProgramId { get; set; }

        /// <summary>プログラム ID の比較方法</summary>
        public WhereQueryOperator ProgramIdOperator { get; set; } = WhereQueryOperator.Equal;

        /// <summary>プログラム ID のいずれかに一致</summary>
        public List<string> ProgramIdCollection { get; set; }
    }
}

using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.ClTools
{
    public partial class OutputConditionEx
    {
        private Dictionary<OutputMethodType, OutputMethodCondition> m_MethodConditions = new Dictionary<OutputMethodType, OutputMethodCondition>();

        /// <summary>
        /// 出力方法の条件を返します（まだなければ、その出力方法の既定の条件を作ります）。
        /// </summary>
        /// <param name="type">出力方法</param>
        public OutputMethodCondition GetOutputMethodCondition(OutputMethodType type)
        {
            OutputMethodCondition condition;
            if (!this.m_MethodConditions.TryGetValue(type, out condition))
            {
                condition = new OutputMethodCondition() { SelectedOutputMethodType = type };
                this.m_MethodConditions[type] = condition;
            }
            return condition;
        }

        /// <summary>出力方法ごとの条件を、複製元から複製して持ちます。</summary>
        private void CloneMethodConditions(OutputConditionEx source)
        {
            this.m_MethodConditions = source.m_MethodConditions.ToDictionary(p => p.Key, p => (OutputMethodCondition)p.Value.Clone());
        }
    }
}

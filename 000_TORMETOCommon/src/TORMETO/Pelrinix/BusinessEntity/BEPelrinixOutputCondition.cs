/*
 * Adds per-output-method settings to the output condition, kept in a dictionary keyed by method
 * type and created on first request.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票の出力条件（色・その他の出力条件）に、出力方法ごとの条件（選んだ選択肢：０はモノクロ、ファイルの場所など）を加えたものです。
    /// </summary>
    [Serializable]
    public class BEPelrinixOutputCondition : OutputConditionEx
    {
        /// <summary>
        /// Starts empty. Because it is readonly, the map is never replaced, only filled by
        /// GetOutputMethodCondition.
        /// </summary>
        private readonly Dictionary<OutputMethodType, OutputMethodCondition> m_MethodConditions = new Dictionary<OutputMethodType, OutputMethodCondition>();

        /// <summary>
        /// 出力方法の条件を返します（まだなければ、その出力方法の既定の条件を作ります）。
        /// </summary>
        /// <param name="type">出力方法</param>
        public OutputMethodCondition GetOutputMethodCondition(OutputMethodType type)
        {
            OutputMethodCondition condition;
            if (!this.m_MethodConditions.TryGetValue(type, out condition))
            {
                // A missing entry is created with its type set and then stored. Later calls for
                // that type return the same object, so edits to it persist.
                condition = new OutputMethodCondition() { SelectedOutputMethodType = type };
                this.m_MethodConditions[type] = condition;
            }
            return condition;
        }
    }
}

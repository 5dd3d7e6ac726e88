/*
 * Holds the output-condition values that the condition dialog edits, together with
 * per-output-method settings and a shared ConditionData. Each method's settings are created the
 * first time they are asked for and then kept in a dictionary, so later requests return the same
 * instance and edits to it stay with this condition.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 出力条件設定ダイアログと条件設定部品がバインドする出力条件エンティティです。
    /// 出力条件の値に加えて、出力方法ごとの設定と、選択肢となるマスタの一覧（ConditionData）を持ちます。
    /// </summary>
    [Serializable]
    public class OutputConditionEx : BEAccOutputCondition
    {
        /// <summary>選択肢となるマスタの一覧。複製の対象にはならず、複製とは共有される。</summary>
        [NonSerialized]
        private ConditionData m_ConditionData;

        /// <summary>出力方法ごとの設定</summary>
        private Dictionary<OutputMethodType, OutputMethodCondition> m_OutputMethodConditions = new Dictionary<OutputMethodType, OutputMethodCondition>();

        /// <summary>選択肢となるマスタの一覧</summary>
        public ConditionData ConditionData
        {
            get { return this.m_ConditionData; }
            set { this.m_ConditionData = value; }
        }

        /// <summary>e文書連携を使えるか</summary>
        public bool EDocIntegrationEnalbed { get; set; }

        /// <summary>
        /// 出力方法の設定（ファイルの場所、選択肢、様式名など）を返します。初めて使う出力方法は既定値で作ります。
        /// </summary>
        public OutputMethodCondition GetOutputMethodCondition(OutputMethodType type)
        {
            OutputMethodCondition condition;
            // A missing entry is created with SelectedOutputMethodType set to the requested type
            // and is stored before it is returned.
            if (!this.m_OutputMethodConditions.TryGetValue(type, out condition))
            {
                condition = new OutputMethodCondition() { SelectedOutputMethodType = type };
                this.m_OutputMethodConditions.Add(type, condition);
            }
            return condition;
        }

        /// <summary>
        /// 条件の値（出力方法ごとの設定を含む）を深く複製します。ConditionData は複製せず共有します。
        /// </summary>
        public new OutputConditionEx Clone()
        {
            // Because Clone is declared with new, a call through a BEAccOutputCondition reference
            // reaches the base method instead.
            OutputConditionEx clone = (OutputConditionEx)this.CloneBySerializer();
            // ConditionData is marked NonSerialized, so it has to be set again on the copy.
            clone.ConditionData = this.ConditionData;
            return clone;
        }
    }
}

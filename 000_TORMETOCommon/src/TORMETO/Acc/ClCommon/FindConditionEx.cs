/*
 * Search condition entity that holds find condition values plus the shared master lists. It is
 * cloned by serialization, with ConditionData excluded and reattached by reference.
 */
using System;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 検索条件設定ダイアログと条件設定部品がバインドする検索条件エンティティです。
    /// 検索条件の値に加えて、選択肢となるマスタの一覧（ConditionData）を持ちます。
    /// </summary>
    [Serializable]
    public partial class FindConditionEx : BEAccFindCondition
    {
        /// <summary>選択肢となるマスタの一覧。複製の対象にはならず、複製とは共有される。</summary>
        [NonSerialized]
        private ConditionData m_ConditionData;

        /// <summary>選択肢となるマスタの一覧</summary>
        public ConditionData ConditionData
        {
            get { return this.m_ConditionData; }
            set { this.m_ConditionData = value; }
        }

        /// <summary>
        /// 条件の値を深く複製します。ConditionData は複製せず共有します。
        /// </summary>
        public new FindConditionEx Clone()
        {
            // ConditionData is [NonSerialized] and comes back null from the serializer copy.
            FindConditionEx clone = (FindConditionEx)this.CloneBySerializer();
            // The same master list object is reattached, not copied.
            clone.ConditionData = this.ConditionData;
            return clone;
        }
    }
}

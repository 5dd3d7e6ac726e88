/*
 * Condition entity that holds aggregation condition values together with the master lists offered
 * as choices. Cloning and equality both go through binary serialization. ConditionData is marked
 * [NonSerialized], so it is left out of both: copies get the same list reattached by reference,
 * and comparisons ignore it. Any field added here or in the base class takes part in Equals unless
 * it is also marked [NonSerialized].
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 会計条件設定ダイアログと条件設定部品がバインドする条件エンティティです。
    /// 集計条件の値に加えて、選択肢となるマスタの一覧（ConditionData）を持ちます。
    /// </summary>
    [Serializable]
    public partial class ConditionEx : BEAccCondition
    {
        /// <summary>選択肢となるマスタの一覧。複製や比較の対象にはならず、複製とは共有される。</summary>
        [NonSerialized]
        private ConditionData m_ConditionData;

        /// <summary>選択肢となるマスタの一覧</summary>
        public ConditionData ConditionData
        {
            get { return this.m_ConditionData; }
            set { this.m_ConditionData = value; }
        }

        /// <summary>起動時に条件を読み込むか</summary>
        public bool LoadOnInit { get; set; }

        /// <summary>
        /// 条件の値を深く複製します。ConditionData は複製せず共有します。
        /// </summary>
        public new ConditionEx Clone()
        {
            // The serializer leaves the [NonSerialized] field null in the copy.
            ConditionEx clone = (ConditionEx)this.CloneBySerializer();
            // The serializer dropped the master lists, so the original instance is reattached
            // rather than copied.
            clone.ConditionData = this.ConditionData;
            return clone;
        }

        /// <summary>
        /// 条件の値（ConditionData を除く）がすべて等しいかを返します。
        /// </summary>
        public override bool Equals(object obj)
        {
            ConditionEx other = obj as ConditionEx;
            if (other == null || other.GetType() != this.GetType())
            {
                return false;
            }
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            // Equal only when the serialized byte streams match exactly, so two conditions
            // differing only in ConditionData still compare equal.
            return Serialize(this).SequenceEqual(Serialize(other));
        }

        /// <summary>値で比較するため、等しい条件が同じ値になるよう型から求めます。</summary>
        public override int GetHashCode()
        {
            // Every instance of one runtime type shares one hash, so objects that Equals finds
            // equal always hash alike without serializing.
            return this.GetType().GetHashCode();
        }

        private static byte[] Serialize(ConditionEx condition)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, condition);
                return stream.ToArray();
            }
        }
    }
}

/*
 * Carries search conditions for the 資金繰り項目 master. It has a sort key and direction, and for Id,
 * Code, AttributeType and UpdateTime it has a single value, a list of values and a comparison
 * operator. Assigning a value through its property sets that field's operator to EqualTo, and
 * assigning a list sets it to In, but only while the operator is still None. The first assignment
 * therefore fixes the operator unless the caller sets it explicitly. Adding items to a list
 * obtained from a getter does not touch the operator. Clone copies the whole condition through the
 * base serializer.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金繰り項目の検索条件
    /// </summary>
    [Serializable]
    public class BEFinancingItemCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>AttributeType順</summary>
            AttributeType,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>昇順なら true</summary>
        public bool OrderByDirection { get; set; } = true;

        /// <summary>
        /// Starts at 0. OrderBy likewise starts at AttributeType, the first and only member of
        /// OrderByType.
        /// </summary>
        private int m_Id;
        /// <summary>Id(設定すると演算子が未指定なら等しいになります)</summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // Any assigned value, 0 included, switches a None operator to EqualTo. If
                // IdOperator was set beforehand to something other than None, that operator is
                // kept.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can Add to it directly; adding this
        /// way leaves IdOperator unchanged.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>Id(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;
                // Order matters here. After Id = 5 the operator is already EqualTo, so assigning
                // IdCollection = [1, 2] afterwards stores the list but leaves EqualTo in place
                // instead of In.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Not initialized, so it starts at WhereQueryOperator's default value; the setters above
        /// change it only when it equals None.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>Idの比較演算子</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// Null until assigned, unlike the Code list, which starts empty.
        /// </summary>
        private string m_Code;
        /// <summary>Code(設定すると演算子が未指定なら等しいになります)</summary>
        public string Code
        {
            get { return m_Code; }
            set
            {
                m_Code = value;
                // Same rule as Id: assigning Code first makes the operator EqualTo, and a later
                // CodeCollection assignment keeps it.
                if (m_CodeOperator == WhereQueryOperator.None) m_CodeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<string> m_CodeCollection = new List<string>();
        /// <summary>Code(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<string> CodeCollection
        {
            get { return m_CodeCollection; }
            set
            {
                m_CodeCollection = value;
                // Assigning the list on a fresh condition gives In; the list's contents are not
                // inspected, so an empty list also triggers the switch.
                if (m_CodeOperator == WhereQueryOperator.None) m_CodeOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_CodeOperator;
        /// <summary>Codeの比較演算子</summary>
        public WhereQueryOperator CodeOperator
        {
            get { return m_CodeOperator; }
            set { m_CodeOperator = value; }
        }

        /// <summary>
        /// Starts at FnAttributeType's default value until assigned.
        /// </summary>
        private FnAttributeType m_AttributeType;
        /// <summary>AttributeType(設定すると演算子が未指定なら等しいになります)</summary>
        public FnAttributeType AttributeType
        {
            get { return m_AttributeType; }
            set
            {
                m_AttributeType = value;
                if (m_AttributeTypeOperator == WhereQueryOperator.None) m_AttributeTypeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<FnAttributeType> m_AttributeTypeCollection = new List<FnAttributeType>();
        /// <summary>AttributeType(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<FnAttributeType> AttributeTypeCollection
        {
            get { return m_AttributeTypeCollection; }
            set
            {
                m_AttributeTypeCollection = value;
                // Replacing the list with another list after the operator is set does not change
                // the operator again.
                if (m_AttributeTypeOperator == WhereQueryOperator.None) m_AttributeTypeOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_AttributeTypeOperator;
        /// <summary>AttributeTypeの比較演算子</summary>
        public WhereQueryOperator AttributeTypeOperator
        {
            get { return m_AttributeTypeOperator; }
            set { m_AttributeTypeOperator = value; }
        }

        /// <summary>
        /// Starts at DateTime.MinValue as the type default.
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>UpdateTime(設定すると演算子が未指定なら等しいになります)</summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                m_UpdateTime = value;
                // Assigning a time switches a None operator to EqualTo, just as the other
                // single-value properties do.
                if (m_UpdateTimeOperator == WhereQueryOperator.None) m_UpdateTimeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<DateTime> m_UpdateTimeCollection = new List<DateTime>();
        /// <summary>UpdateTime(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<DateTime> UpdateTimeCollection
        {
            get { return m_UpdateTimeCollection; }
            set
            {
                m_UpdateTimeCollection = value;
                if (m_UpdateTimeOperator == WhereQueryOperator.None) m_UpdateTimeOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Setting this explicitly before UpdateTime or UpdateTimeCollection keeps it from being
        /// overwritten by their setters.
        /// </summary>
        private WhereQueryOperator m_UpdateTimeOperator;
        /// <summary>UpdateTimeの比較演算子</summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEFinancingItemCondition Clone()
        {
            // The cast narrows the serializer copy to this type; this class has no ICloneable, so
            // only this typed Clone is available.
            return (BEFinancingItemCondition)base.CloneBySerializer();
        }
    }
}

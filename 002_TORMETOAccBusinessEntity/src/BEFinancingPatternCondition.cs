/*
 * Holds search conditions for 資金繰り表 patterns by Id and DataPattern, with sorting by Id or Name and
 * a direction flag. Each field pairs a single value, a list and an operator. Assigning a value
 * sets the operator to EqualTo, and assigning a list sets it to In, only while the operator is
 * still None. Clone copies the condition through the base serializer.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金繰り表パターンの検索条件
    /// </summary>
    [Serializable]
    public class BEFinancingPatternCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>Id順</summary>
            Id,
            /// <summary>
            /// As the second member, Name is never the default; OrderBy holds Id until it is
            /// assigned.
            /// </summary>
            Name,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>昇順なら true</summary>
        public bool OrderByDirection { get; set; } = true;

        /// <summary>
        /// Starts at 0 until assigned.
        /// </summary>
        private int m_Id;
        /// <summary>Id(設定すると演算子が未指定なら等しいになります)</summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // Any assignment, 0 included, turns a None operator into EqualTo.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts empty, not null; calling Add on it does not change IdOperator.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>Id(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;
                // Assigning this after Id leaves EqualTo in place rather than In.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Starts at WhereQueryOperator's default value.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>Idの比較演算子</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// Starts at 0 until assigned.
        /// </summary>
        private int m_DataPattern;
        /// <summary>DataPattern(設定すると演算子が未指定なら等しいになります)</summary>
        public int DataPattern
        {
            get { return m_DataPattern; }
            set
            {
                m_DataPattern = value;
                // Setting DataPattern = 2 on a fresh condition gives EqualTo; a
                // DataPatternCollection assigned later keeps it.
                if (m_DataPatternOperator == WhereQueryOperator.None) m_DataPatternOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<int> m_DataPatternCollection = new List<int>();
        /// <summary>DataPattern(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> DataPatternCollection
        {
            get { return m_DataPatternCollection; }
            set
            {
                m_DataPatternCollection = value;
                // Assigning the list first gives In, which a later single value then leaves
                // unchanged.
                if (m_DataPatternOperator == WhereQueryOperator.None) m_DataPatternOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_DataPatternOperator;
        /// <summary>DataPatternの比較演算子</summary>
        public WhereQueryOperator DataPatternOperator
        {
            get { return m_DataPatternOperator; }
            set { m_DataPatternOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEFinancingPatternCondition Clone()
        {
            // The cast narrows the serializer copy to this type.
            return (BEFinancingPatternCondition)base.CloneBySerializer();
        }
    }
}

/*
 * Holds the search condition for valuation account display rows: an Id and a BookType, each with a
 * single value, a list and a comparison operator, plus the sort order. Assigning a value or a list
 * sets the matching operator to EqualTo or In, but only while that operator is still None. An
 * explicit IdOperator or BookTypeOperator always wins over these defaults. Clone copies the whole
 * condition through the base serializer.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 評価勘定の表示の検索条件
    /// </summary>
    [Serializable]
    public class BEValuationOutCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>Id順</summary>
            Id,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>昇順なら true</summary>
        public bool OrderByDirection { get; set; } = true;

        private int m_Id;
        /// <summary>Id(設定すると演算子が未指定なら等しいになります)</summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // Only a None operator is replaced. For example, setting IdCollection first gives
                // In, and a later Id assignment keeps In.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<int> m_IdCollection = new List<int>();
        /// <summary>Id(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;
                // The setter stores the given list as is, null included. The field itself starts
                // as an empty list.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_IdOperator;
        /// <summary>Idの比較演算子</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        private BookType m_BookType;
        /// <summary>BookType(設定すると演算子が未指定なら等しいになります)</summary>
        public BookType BookType
        {
            get { return m_BookType; }
            set
            {
                m_BookType = value;
                // Same rule for BookType: an operator set earlier, even In from the list, is kept.
                if (m_BookTypeOperator == WhereQueryOperator.None) m_BookTypeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<BookType> m_BookTypeCollection = new List<BookType>();
        /// <summary>BookType(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<BookType> BookTypeCollection
        {
            get { return m_BookTypeCollection; }
            set
            {
                m_BookTypeCollection = value;
                // After a BookType assignment, the operator is already EqualTo, so assigning the
                // list does not switch it to In.
                if (m_BookTypeOperator == WhereQueryOperator.None) m_BookTypeOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_BookTypeOperator;
        /// <summary>BookTypeの比較演算子</summary>
        public WhereQueryOperator BookTypeOperator
        {
            get { return m_BookTypeOperator; }
            set { m_BookTypeOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEValuationOutCondition Clone()
        {
            return (BEValuationOutCondition)base.CloneBySerializer();
        }
    }
}

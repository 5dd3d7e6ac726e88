/*
 * Holds the search filters for the tax-information master. Id and ItemName can each be given as
 * one value, as a list or with a WhereQueryOperator, alongside an Id sort order and an ascending
 * flag that starts true. Each value or list setter sets its own operator only while that operator
 * is None, choosing EqualTo for a value and In for a list, so the first assignment wins unless the
 * operator is set directly. The Id and ItemName filters keep separate operators.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 消費税情報の検索条件
    /// </summary>
    [Serializable]
    public class BETaxInfoCondition : BusinessEntityBase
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
                // Example: with IdOperator None, Id = 7 makes it EqualTo, and a later IdCollection
                // assignment keeps EqualTo.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts empty; adding to the list with Add does not change IdOperator.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>Id(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Shared by Id and IdCollection.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>Idの比較演算子</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        private string m_ItemName;
        /// <summary>ItemName(設定すると演算子が未指定なら等しいになります)</summary>
        public string ItemName
        {
            get { return m_ItemName; }
            set
            {
                m_ItemName = value;
                // Example: with ItemNameOperator None, ItemName = "X" sets EqualTo. Assigning null
                // sets it too, since the value is never inspected.
                if (m_ItemNameOperator == WhereQueryOperator.None) m_ItemNameOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts empty; only assigning through the setter can pick In.
        /// </summary>
        private List<string> m_ItemNameCollection = new List<string>();
        /// <summary>ItemName(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<string> ItemNameCollection
        {
            get { return m_ItemNameCollection; }
            set
            {
                m_ItemNameCollection = value;
                if (m_ItemNameOperator == WhereQueryOperator.None) m_ItemNameOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Shared by ItemName and ItemNameCollection, and separate from the Id operator.
        /// </summary>
        private WhereQueryOperator m_ItemNameOperator;
        /// <summary>ItemNameの比較演算子</summary>
        public WhereQueryOperator ItemNameOperator
        {
            get { return m_ItemNameOperator; }
            set { m_ItemNameOperator = value; }
        }

        /// <summary>複製</summary>
        public new BETaxInfoCondition Clone()
        {
            // A typed copy made through CloneBySerializer.
            return (BETaxInfoCondition)base.CloneBySerializer();
        }
    }
}

/*
 * Holds the search criteria for budget classes as a serializable object. Each filterable column
 * has a value, most also have a list of values, and one comparison operator is shared by both.
 * Assigning the value or the list fills in EqualTo or In only while that operator is still None,
 * so an operator set beforehand is kept and the first assignment wins. The sort column and
 * direction are carried alongside, and Clone copies the whole object through the base serializer.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算区分の検索条件
    /// </summary>
    [Serializable]
    public class BEBudgetClassCondition : BusinessEntityBase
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

        /// <summary>
        /// Single Id to match, compared using whatever m_IdOperator holds.
        /// </summary>
        private int m_Id;
        /// <summary>Id(設定すると演算子が未指定なら等しいになります)</summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // Zero is not treated as unset: assigning Id = 0 still switches a None operator to
                // EqualTo.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts as an empty list rather than null. The getter hands out this same list, so
        /// IdCollection.Add(7) fills it without running the setter and leaves IdOperator unchanged.
        /// Only assigning a whole list picks In.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>Id(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;
                // Shares the operator with Id. After Id = 3 the operator is EqualTo, and a later
                // IdCollection assignment keeps EqualTo; assigning the list first gives In
                // instead. A null list is stored as given.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Starts at the enum's default value. Setting IdOperator before Id or IdCollection keeps
        /// those setters from replacing it.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>Idの比較演算子</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// BudgetType follows the same value, list and shared-operator pattern as Id.
        /// </summary>
        private BudgetType m_BudgetType;
        /// <summary>BudgetType(設定すると演算子が未指定なら等しいになります)</summary>
        public BudgetType BudgetType
        {
            get { return m_BudgetType; }
            set
            {
                m_BudgetType = value;
                if (m_BudgetTypeOperator == WhereQueryOperator.None) m_BudgetTypeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<BudgetType> m_BudgetTypeCollection = new List<BudgetType>();
        /// <summary>BudgetType(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<BudgetType> BudgetTypeCollection
        {
            get { return m_BudgetTypeCollection; }
            set
            {
                m_BudgetTypeCollection = value;
                if (m_BudgetTypeOperator == WhereQueryOperator.None) m_BudgetTypeOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_BudgetTypeOperator;
        /// <summary>BudgetTypeの比較演算子</summary>
        public WhereQueryOperator BudgetTypeOperator
        {
            get { return m_BudgetTypeOperator; }
            set { m_BudgetTypeOperator = value; }
        }

        /// <summary>
        /// HsId follows the same pattern, with the value and the list sharing HsIdOperator.
        /// </summary>
        private int m_HsId;
        /// <summary>HsId(設定すると演算子が未指定なら等しいになります)</summary>
        public int HsId
        {
            get { return m_HsId; }
            set
            {
                m_HsId = value;
                if (m_HsIdOperator == WhereQueryOperator.None) m_HsIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<int> m_HsIdCollection = new List<int>();
        /// <summary>HsId(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> HsIdCollection
        {
            get { return m_HsIdCollection; }
            set
            {
                m_HsIdCollection = value;
                if (m_HsIdOperator == WhereQueryOperator.None) m_HsIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_HsIdOperator;
        /// <summary>HsIdの比較演算子</summary>
        public WhereQueryOperator HsIdOperator
        {
            get { return m_HsIdOperator; }
            set { m_HsIdOperator = value; }
        }

        /// <summary>
        /// UpdateTime has no list form, so this setter can only default its operator to EqualTo.
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>UpdateTime(設定すると演算子が未指定なら等しいになります)</summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                m_UpdateTime = value;
                if (m_UpdateTimeOperator == WhereQueryOperator.None) m_UpdateTimeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private WhereQueryOperator m_UpdateTimeOperator;
        /// <summary>UpdateTimeの比較演算子</summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEBudgetClassCondition Clone()
        {
            // Hides the base Clone with a typed version. The cast expects CloneBySerializer to
            // return an object of this class.
            return (BEBudgetClassCondition)base.CloneBySerializer();
        }
    }
}

/*
 * Collects the search filters for the management-class-name master. Id and ManageClass can each be
 * given as a single value or as a list, each with its own WhereQueryOperator, alongside a sort
 * order and an ascending flag that starts true. Setting a value or a list fills in its operator
 * only while that operator is still None: EqualTo for a single value, In for a list. The first
 * assignment therefore wins, and an operator set directly is kept; set IdOperator or
 * ManageClassOperator yourself to override.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 管理区分名の検索条件
    /// </summary>
    [Serializable]
    public class BEManageClassNameCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>Unspecified順</summary>
            Unspecified,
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
                // Example: with IdOperator still None, Id = 5 makes it EqualTo, and a later
                // IdCollection assignment keeps EqualTo.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts as an empty list rather than null. Only assigning through the setter picks In;
        /// calling Add on the list leaves the operator alone.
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
        /// Shared by Id and IdCollection, so one operator decides how the Id filter is compared.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>Idの比較演算子</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        private ManageClass m_ManageClass;
        /// <summary>ManageClass(設定すると演算子が未指定なら等しいになります)</summary>
        public ManageClass ManageClass
        {
            get { return m_ManageClass; }
            set
            {
                m_ManageClass = value;
                // Same rule as Id: EqualTo is chosen only while the ManageClass operator is None.
                if (m_ManageClassOperator == WhereQueryOperator.None) m_ManageClassOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<ManageClass> m_ManageClassCollection = new List<ManageClass>();
        /// <summary>ManageClass(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<ManageClass> ManageClassCollection
        {
            get { return m_ManageClassCollection; }
            set
            {
                m_ManageClassCollection = value;
                // In is chosen only if neither this setter nor ManageClass has already set the
                // shared operator.
                if (m_ManageClassOperator == WhereQueryOperator.None) m_ManageClassOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_ManageClassOperator;
        /// <summary>ManageClassの比較演算子</summary>
        public WhereQueryOperator ManageClassOperator
        {
            get { return m_ManageClassOperator; }
            set { m_ManageClassOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEManageClassNameCondition Clone()
        {
            // A typed copy made through CloneBySerializer.
            return (BEManageClassNameCondition)base.CloneBySerializer();
        }
    }
}

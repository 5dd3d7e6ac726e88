/*
 * Holds the filter and sort settings for retroactive adjustment searches, which filter only on
 * KmkId. Assigning KmkId fills KmkIdOperator with EqualTo, and assigning KmkIdCollection fills it
 * with In, in each case only while the operator is None. The first setter used therefore decides
 * the implicit operator, and a directly assigned operator overrides it.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 決算書の遡及修正額の検索条件
    /// </summary>
    [Serializable]
    public class BEFinancialStatementsRetroactionCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>KmkId順</summary>
            KmkId,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>昇順なら true</summary>
        public bool OrderByDirection { get; set; } = true;

        private int m_KmkId;
        /// <summary>KmkId(設定すると演算子が未指定なら等しいになります)</summary>
        public int KmkId
        {
            get { return m_KmkId; }
            set
            {
                m_KmkId = value;
                // Example: KmkId = 12 with the operator at None gives EqualTo. Assigning a list
                // afterwards keeps EqualTo.
                if (m_KmkIdOperator == WhereQueryOperator.None) m_KmkIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<int> m_KmkIdCollection = new List<int>();
        /// <summary>KmkId(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> KmkIdCollection
        {
            // Calling Add on this returned list bypasses the setter, so the operator is not
            // switched to In.
            get { return m_KmkIdCollection; }
            set
            {
                m_KmkIdCollection = value;
                if (m_KmkIdOperator == WhereQueryOperator.None) m_KmkIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_KmkIdOperator;
        /// <summary>KmkIdの比較演算子</summary>
        public WhereQueryOperator KmkIdOperator
        {
            get { return m_KmkIdOperator; }
            set { m_KmkIdOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEFinancialStatementsRetroactionCondition Clone()
        {
            // Returns a typed copy through the base serializer clone. The new modifier hides the
            // base Clone only for callers typed as this class.
            return (BEFinancialStatementsRetroactionCondition)base.CloneBySerializer();
        }
    }
}

/*
 * Holds the search filters for the reserved account/sub-account master. The area user ID can be
 * given as one value, as a list or with an explicit operator; the sort order has one choice and an
 * ascending flag that starts true. The AreaUserId and AreaUserIdCollection setters fill the shared
 * operator only while it is None, with EqualTo or In, so the first assignment or an operator set
 * directly decides the comparison.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予約科目・補助の検索条件
    /// </summary>
    [Serializable]
    public class BEReserveKmkHojoCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>AreaUserIdAndOrderNumber順</summary>
            AreaUserIdAndOrderNumber,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>昇順なら true</summary>
        public bool OrderByDirection { get; set; } = true;

        private int m_AreaUserId;
        /// <summary>AreaUserId(設定すると演算子が未指定なら等しいになります)</summary>
        public int AreaUserId
        {
            get { return m_AreaUserId; }
            set
            {
                m_AreaUserId = value;
                // Example: with the operator None, AreaUserId = 3 makes it EqualTo, and a later
                // AreaUserIdCollection assignment keeps EqualTo.
                if (m_AreaUserIdOperator == WhereQueryOperator.None) m_AreaUserIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts empty rather than null; only assigning through the setter can pick In.
        /// </summary>
        private List<int> m_AreaUserIdCollection = new List<int>();
        /// <summary>AreaUserId(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> AreaUserIdCollection
        {
            get { return m_AreaUserIdCollection; }
            set
            {
                m_AreaUserIdCollection = value;
                if (m_AreaUserIdOperator == WhereQueryOperator.None) m_AreaUserIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_AreaUserIdOperator;
        /// <summary>AreaUserIdの比較演算子</summary>
        public WhereQueryOperator AreaUserIdOperator
        {
            get { return m_AreaUserIdOperator; }
            set { m_AreaUserIdOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEReserveKmkHojoCondition Clone()
        {
            // A typed copy made through CloneBySerializer.
            return (BEReserveKmkHojoCondition)base.CloneBySerializer();
        }
    }
}

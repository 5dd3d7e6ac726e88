/*
 * Builds a search filter for partner journal links over four integer fields: Id, HsId,
 * JournalHeaderId and PartnerJournalHeaderId. Each field has a single value, a list and its own
 * operator. Each setter fills in the operator only while it is still None, EqualTo for a single
 * value and In for a list, so the first assignment or an explicitly set operator decides. Sorting
 * has one choice, Unspecified, and OrderByDirection defaults to ascending. Clone returns a typed
 * result from CloneBySerializer.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 連携先仕訳の対応の検索条件
    /// </summary>
    [Serializable]
    public class BEHsJournalHeaderLinkInfoCondition : BusinessEntityBase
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
                // For example, setting Id to 5 sets IdOperator to EqualTo. Assigning a list of 5
                // and 6 to IdCollection afterwards leaves it at EqualTo, so set IdOperator
                // yourself if the list should apply.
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
                // Only assigning a whole list triggers In. Calling Add on the list from the getter
                // leaves the operator as it was.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_IdOperator;
        /// <summary>Idの比較演算子</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            // Assigning None here re-arms the defaulting, so the next Id or IdCollection
            // assignment picks the operator again.
            set { m_IdOperator = value; }
        }

        private int m_HsId;
        /// <summary>HsId(設定すると演算子が未指定なら等しいになります)</summary>
        public int HsId
        {
            get { return m_HsId; }
            set
            {
                m_HsId = value;
                // HsId has its own operator, independent of IdOperator.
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
                // Null is accepted here and still sets In when the operator is None.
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

        private int m_JournalHeaderId;
        /// <summary>JournalHeaderId(設定すると演算子が未指定なら等しいになります)</summary>
        public int JournalHeaderId
        {
            get { return m_JournalHeaderId; }
            set
            {
                m_JournalHeaderId = value;
                // A value of 0 also counts as set and switches the operator to EqualTo.
                if (m_JournalHeaderIdOperator == WhereQueryOperator.None) m_JournalHeaderIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<int> m_JournalHeaderIdCollection = new List<int>();
        /// <summary>JournalHeaderId(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> JournalHeaderIdCollection
        {
            get { return m_JournalHeaderIdCollection; }
            set
            {
                m_JournalHeaderIdCollection = value;
                // The order rule is the same as for Id: a list assigned after JournalHeaderId
                // keeps EqualTo.
                if (m_JournalHeaderIdOperator == WhereQueryOperator.None) m_JournalHeaderIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_JournalHeaderIdOperator;
        /// <summary>JournalHeaderIdの比較演算子</summary>
        public WhereQueryOperator JournalHeaderIdOperator
        {
            get { return m_JournalHeaderIdOperator; }
            set { m_JournalHeaderIdOperator = value; }
        }

        private int m_PartnerJournalHeaderId;
        /// <summary>PartnerJournalHeaderId(設定すると演算子が未指定なら等しいになります)</summary>
        public int PartnerJournalHeaderId
        {
            get { return m_PartnerJournalHeaderId; }
            set
            {
                m_PartnerJournalHeaderId = value;
                // The same rule applies to the partner's own header ID. Setting JournalHeaderId
                // does not affect this operator.
                if (m_PartnerJournalHeaderIdOperator == WhereQueryOperator.None) m_PartnerJournalHeaderIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<int> m_PartnerJournalHeaderIdCollection = new List<int>();
        /// <summary>PartnerJournalHeaderId(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> PartnerJournalHeaderIdCollection
        {
            get { return m_PartnerJournalHeaderIdCollection; }
            set
            {
                m_PartnerJournalHeaderIdCollection = value;
                // Lists start empty rather than null, so reading a collection before assigning it
                // returns null only if null was assigned.
                if (m_PartnerJournalHeaderIdOperator == WhereQueryOperator.None) m_PartnerJournalHeaderIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_PartnerJournalHeaderIdOperator;
        /// <summary>PartnerJournalHeaderIdの比較演算子</summary>
        public WhereQueryOperator PartnerJournalHeaderIdOperator
        {
            get { return m_PartnerJournalHeaderIdOperator; }
            // Setting the operator before the value keeps it, because the setters only replace
            // None.
            set { m_PartnerJournalHeaderIdOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEHsJournalHeaderLinkInfoCondition Clone()
        {
            // The result is cast back to this type so callers get the condition without casting.
            return (BEHsJournalHeaderLinkInfoCondition)base.CloneBySerializer();
        }
    }
}

/*
 * Holds search conditions for allocation calculation items. Each searchable field (Id, Code, Name,
 * Kana, UpdateTime) has a single value, a list of values and a comparison operator. Assigning the
 * value or the list fills in that field's operator only while it is still None: EqualTo for a
 * single value and In for a list. An operator that is already set is kept, so assignment order
 * matters: set the operator after the value to override it. OrderBy and OrderByDirection choose
 * the sort, and Clone copies through the serializer so the lists are not shared.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦計算項目の検索条件
    /// </summary>
    [Serializable]
    public class BEAllocationCalculatedItemCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>Code順</summary>
            Code,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>昇順なら true</summary>
        public bool OrderByDirection { get; set; } = true;

        /// <summary>
        /// Backing field for Id; a default 0 can only be told apart from an assigned 0 through
        /// IdOperator.
        /// </summary>
        private int m_Id;
        /// <summary>Id(設定すると演算子が未指定なら等しいになります)</summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // Only a None operator is replaced. If IdCollection was assigned first, the
                // operator stays In and this assignment does not switch it to EqualTo.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts as an empty list, not null. Adding items through the getter leaves the operator
        /// alone; only assigning a new list can set it.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>Id(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;
                // Assigning even an empty list sets In when the operator is still None.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Id and IdCollection share this operator; setting it back to None lets the next
        /// assignment choose again.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>Idの比較演算子</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        private string m_Code;
        /// <summary>Code(設定すると演算子が未指定なら等しいになります)</summary>
        public string Code
        {
            get { return m_Code; }
            set
            {
                m_Code = value;
                // Same rule as Id: whichever of Code or CodeCollection is assigned first decides
                // between EqualTo and In, unless CodeOperator was set before.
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
                // On a fresh condition, assigning the list {"0001", "0002"} gives In, and
                // assigning Code afterwards keeps In.
                if (m_CodeOperator == WhereQueryOperator.None) m_CodeOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Code and CodeCollection share this operator, so an explicit value set here wins over
        /// both setters.
        /// </summary>
        private WhereQueryOperator m_CodeOperator;
        /// <summary>Codeの比較演算子</summary>
        public WhereQueryOperator CodeOperator
        {
            get { return m_CodeOperator; }
            set { m_CodeOperator = value; }
        }

        private string m_Name;
        /// <summary>Name(設定すると演算子が未指定なら等しいになります)</summary>
        public string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
                // Name follows the same first-assignment rule as Id and Code.
                if (m_NameOperator == WhereQueryOperator.None) m_NameOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<string> m_NameCollection = new List<string>();
        /// <summary>Name(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<string> NameCollection
        {
            get { return m_NameCollection; }
            set
            {
                m_NameCollection = value;
                // Assigning NameCollection on a fresh condition gives In; a later Name assignment
                // keeps it.
                if (m_NameOperator == WhereQueryOperator.None) m_NameOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_NameOperator;
        /// <summary>Nameの比較演算子</summary>
        public WhereQueryOperator NameOperator
        {
            get { return m_NameOperator; }
            set { m_NameOperator = value; }
        }

        private string m_Kana;
        /// <summary>Kana(設定すると演算子が未指定なら等しいになります)</summary>
        public string Kana
        {
            get { return m_Kana; }
            set
            {
                m_Kana = value;
                // Kana follows the same first-assignment rule as Name.
                if (m_KanaOperator == WhereQueryOperator.None) m_KanaOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<string> m_KanaCollection = new List<string>();
        /// <summary>Kana(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<string> KanaCollection
        {
            get { return m_KanaCollection; }
            set
            {
                m_KanaCollection = value;
                // Assigning KanaCollection on a fresh condition gives In; a later Kana assignment
                // keeps it.
                if (m_KanaOperator == WhereQueryOperator.None) m_KanaOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_KanaOperator;
        /// <summary>Kanaの比較演算子</summary>
        public WhereQueryOperator KanaOperator
        {
            get { return m_KanaOperator; }
            set { m_KanaOperator = value; }
        }

        private DateTime m_UpdateTime;
        /// <summary>UpdateTime(設定すると演算子が未指定なら等しいになります)</summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                m_UpdateTime = value;
                // Any assignment counts, so setting DateTime.MinValue still sets EqualTo when the
                // operator is None.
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
                // Assigning UpdateTimeCollection on a fresh condition gives In.
                if (m_UpdateTimeOperator == WhereQueryOperator.None) m_UpdateTimeOperator = WhereQueryOperator.In;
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
        public new BEAllocationCalculatedItemCondition Clone()
        {
            // The serializer copy gives the clone its own collections, so changing a list on the
            // copy leaves the original untouched.
            return (BEAllocationCalculatedItemCondition)base.CloneBySerializer();
        }
    }
}

/*
 * Holds search conditions for the 外貨 master by Id, Code, Name, ISOCurrencyCode and UpdateTime,
 * with sorting by Code or Kana. Every field except UpdateTime pairs a single value with a list.
 * Assigning a value sets that field's operator to EqualTo, and assigning a list sets it to In,
 * only while the operator is still None. UpdateTime has no list, so its operator can only become
 * EqualTo automatically. Kana appears only as a sort key, not as a filter. Clone copies through
 * the base serializer.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外貨の検索条件
    /// </summary>
    [Serializable]
    public class BEForeignCurrencyCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>Code順</summary>
            Code,
            /// <summary>Kana順</summary>
            Kana,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>昇順なら true</summary>
        public bool OrderByDirection { get; set; } = true;

        /// <summary>
        /// Starts at 0; OrderBy starts at Code, the first member of OrderByType.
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
        /// Null until assigned, unlike the list, which starts empty.
        /// </summary>
        private string m_Code;
        /// <summary>Code(設定すると演算子が未指定なら等しいになります)</summary>
        public string Code
        {
            get { return m_Code; }
            set
            {
                m_Code = value;
                // Setting Code = "USD" on a fresh condition gives EqualTo, and a CodeCollection
                // assigned afterwards keeps EqualTo.
                if (m_CodeOperator == WhereQueryOperator.None) m_CodeOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts empty; calling Add on it does not change CodeOperator.
        /// </summary>
        private List<string> m_CodeCollection = new List<string>();
        /// <summary>Code(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<string> CodeCollection
        {
            get { return m_CodeCollection; }
            set
            {
                m_CodeCollection = value;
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
        /// Null until assigned.
        /// </summary>
        private string m_Name;
        /// <summary>Name(設定すると演算子が未指定なら等しいになります)</summary>
        public string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
                // Assigning a name first fixes EqualTo unless NameOperator was already set.
                if (m_NameOperator == WhereQueryOperator.None) m_NameOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Assigning this first gives In, and a later Name assignment keeps In.
        /// </summary>
        private List<string> m_NameCollection = new List<string>();
        /// <summary>Name(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<string> NameCollection
        {
            get { return m_NameCollection; }
            set
            {
                m_NameCollection = value;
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

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private string m_ISOCurrencyCode;
        /// <summary>ISOCurrencyCode(設定すると演算子が未指定なら等しいになります)</summary>
        public string ISOCurrencyCode
        {
            get { return m_ISOCurrencyCode; }
            set
            {
                m_ISOCurrencyCode = value;
                // Same rule as Code: the first of value or list decides between EqualTo and In.
                if (m_ISOCurrencyCodeOperator == WhereQueryOperator.None) m_ISOCurrencyCodeOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts empty; calling Add on it does not change ISOCurrencyCodeOperator.
        /// </summary>
        private List<string> m_ISOCurrencyCodeCollection = new List<string>();
        /// <summary>ISOCurrencyCode(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<string> ISOCurrencyCodeCollection
        {
            get { return m_ISOCurrencyCodeCollection; }
            set
            {
                m_ISOCurrencyCodeCollection = value;
                if (m_ISOCurrencyCodeOperator == WhereQueryOperator.None) m_ISOCurrencyCodeOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_ISOCurrencyCodeOperator;
        /// <summary>ISOCurrencyCodeの比較演算子</summary>
        public WhereQueryOperator ISOCurrencyCodeOperator
        {
            get { return m_ISOCurrencyCodeOperator; }
            set { m_ISOCurrencyCodeOperator = value; }
        }

        /// <summary>
        /// Starts at DateTime.MinValue and has no collection counterpart, so In is reached only by
        /// setting UpdateTimeOperator directly.
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>UpdateTime(設定すると演算子が未指定なら等しいになります)</summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                m_UpdateTime = value;
                // Assigning a time turns a None operator into EqualTo.
                if (m_UpdateTimeOperator == WhereQueryOperator.None) m_UpdateTimeOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Setting this before UpdateTime keeps the setter above from overwriting it.
        /// </summary>
        private WhereQueryOperator m_UpdateTimeOperator;
        /// <summary>UpdateTimeの比較演算子</summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEForeignCurrencyCondition Clone()
        {
            // The cast narrows the serializer copy to this type; there is no ICloneable here, so
            // only the typed Clone exists.
            return (BEForeignCurrencyCondition)base.CloneBySerializer();
        }
    }
}

/*
 * Builds a search filter for foreign account settings. Each filter field pairs a single value and
 * a list of values with one comparison operator that both share. Assigning the single value or the
 * list through its setter fills in the operator only while it is still None: EqualTo for the
 * single value and In for the list. An operator set explicitly beforehand is therefore kept. Sort
 * field and direction travel with the filter, and Clone returns a typed result from
 * CloneBySerializer.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部科目設定の検索条件
    /// </summary>
    [Serializable]
    public class BEForeignKmkSettingCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>ForeignKmkCode順</summary>
            ForeignKmkCode,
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
                // Order matters here. If Id is set first and IdCollection afterwards, the operator
                // stays EqualTo rather than In, because the second setter finds it no longer None.
                // Assigning 0 still counts as setting.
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
                // Only assigning a whole list triggers the default. Calling Add on the list
                // returned by the getter leaves the operator unchanged.
                m_IdCollection = value;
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

        private string m_ForeignKmkCode;
        /// <summary>ForeignKmkCode(設定すると演算子が未指定なら等しいになります)</summary>
        public string ForeignKmkCode
        {
            get { return m_ForeignKmkCode; }
            set
            {
                m_ForeignKmkCode = value;
                if (m_ForeignKmkCodeOperator == WhereQueryOperator.None) m_ForeignKmkCodeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<string> m_ForeignKmkCodeCollection = new List<string>();
        /// <summary>ForeignKmkCode(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<string> ForeignKmkCodeCollection
        {
            get { return m_ForeignKmkCodeCollection; }
            set
            {
                m_ForeignKmkCodeCollection = value;
                // A null list is accepted. The setter stores it as it is and still sets In when
                // the operator is None.
                if (m_ForeignKmkCodeOperator == WhereQueryOperator.None) m_ForeignKmkCodeOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_ForeignKmkCodeOperator;
        /// <summary>ForeignKmkCodeの比較演算子</summary>
        public WhereQueryOperator ForeignKmkCodeOperator
        {
            get { return m_ForeignKmkCodeOperator; }
            set { m_ForeignKmkCodeOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEForeignKmkSettingCondition Clone()
        {
            return (BEForeignKmkSettingCondition)base.CloneBySerializer();
        }
    }
}

/*
 * Carries the search criteria for foreign-currency daily balances. It has filters on Id, Date,
 * BuId, KmkId, HojoId, HsId, CombinationMode, ForeignCurrencyId and UpdateTime, each with its own
 * comparison operator. All except CombinationMode and UpdateTime also accept a list of values that
 * shares the same operator. Assigning a value sets EqualTo, and assigning a list sets In, but only
 * while the operator is still None, so the first assignment or an explicitly set operator decides.
 * OrderBy starts at Kamoku because that is the enum's first member, and OrderByDirection starts at
 * ascending. Clone copies everything through the base serializer.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外貨建て日別残高の検索条件
    /// </summary>
    [Serializable]
    public class BEDateZanFCInfoCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>Kamoku順</summary>
            Kamoku,
            /// <summary>Number順</summary>
            Number,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>昇順なら true</summary>
        public bool OrderByDirection { get; set; } = true;

        /// <summary>
        /// Id value, compared using IdOperator.
        /// </summary>
        private int m_Id;
        /// <summary>Id(設定すると演算子が未指定なら等しいになります)</summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // Id = 0 also counts, switching a None operator to EqualTo.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Empty list at start. Items added through the getter do not run the setter, so IdOperator
        /// is not changed to In.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>Id(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;
                // After Id has been assigned the operator is already EqualTo, and assigning a list
                // here leaves it EqualTo.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Shared by Id and IdCollection. Setting it first stops both setters from defaulting it.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>Idの比較演算子</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// Date filter, an IntDate compared using DateOperator.
        /// </summary>
        private IntDate m_Date;
        /// <summary>Date(設定すると演算子が未指定なら等しいになります)</summary>
        public IntDate Date
        {
            get { return m_Date; }
            set
            {
                m_Date = value;
                // Assigning Date before DateCollection fixes the operator at EqualTo, unless
                // DateOperator was set explicitly earlier.
                if (m_DateOperator == WhereQueryOperator.None) m_DateOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Date list, empty at start. Like the other lists, it is handed out by reference.
        /// </summary>
        private List<IntDate> m_DateCollection = new List<IntDate>();
        /// <summary>Date(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<IntDate> DateCollection
        {
            get { return m_DateCollection; }
            set
            {
                m_DateCollection = value;
                // Selects In only if neither Date nor DateOperator was set before.
                if (m_DateOperator == WhereQueryOperator.None) m_DateOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Starts at the enum's default value and is shared by both Date forms.
        /// </summary>
        private WhereQueryOperator m_DateOperator;
        /// <summary>Dateの比較演算子</summary>
        public WhereQueryOperator DateOperator
        {
            get { return m_DateOperator; }
            set { m_DateOperator = value; }
        }

        /// <summary>
        /// BuId filter, following the same single-value, list and shared-operator pattern.
        /// </summary>
        private int m_BuId;
        /// <summary>BuId(設定すると演算子が未指定なら等しいになります)</summary>
        public int BuId
        {
            get { return m_BuId; }
            set
            {
                m_BuId = value;
                if (m_BuIdOperator == WhereQueryOperator.None) m_BuIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Example: assigning BuIdCollection = new List&lt;int&gt; { 1, 2 } on a fresh object
        /// leaves BuIdOperator at In.
        /// </summary>
        private List<int> m_BuIdCollection = new List<int>();
        /// <summary>BuId(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> BuIdCollection
        {
            get { return m_BuIdCollection; }
            set
            {
                m_BuIdCollection = value;
                if (m_BuIdOperator == WhereQueryOperator.None) m_BuIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_BuIdOperator;
        /// <summary>BuIdの比較演算子</summary>
        public WhereQueryOperator BuIdOperator
        {
            get { return m_BuIdOperator; }
            set { m_BuIdOperator = value; }
        }

        /// <summary>
        /// KmkId filter, following the same pattern with KmkIdOperator.
        /// </summary>
        private int m_KmkId;
        /// <summary>KmkId(設定すると演算子が未指定なら等しいになります)</summary>
        public int KmkId
        {
            get { return m_KmkId; }
            set
            {
                m_KmkId = value;
                if (m_KmkIdOperator == WhereQueryOperator.None) m_KmkIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Adding to KmkIdCollection through the getter does not change KmkIdOperator.
        /// </summary>
        private List<int> m_KmkIdCollection = new List<int>();
        /// <summary>KmkId(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> KmkIdCollection
        {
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

        /// <summary>
        /// HojoId filter, following the same pattern with HojoIdOperator.
        /// </summary>
        private int m_HojoId;
        /// <summary>HojoId(設定すると演算子が未指定なら等しいになります)</summary>
        public int HojoId
        {
            get { return m_HojoId; }
            set
            {
                m_HojoId = value;
                if (m_HojoIdOperator == WhereQueryOperator.None) m_HojoIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<int> m_HojoIdCollection = new List<int>();
        /// <summary>HojoId(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> HojoIdCollection
        {
            get { return m_HojoIdCollection; }
            set
            {
                m_HojoIdCollection = value;
                if (m_HojoIdOperator == WhereQueryOperator.None) m_HojoIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_HojoIdOperator;
        /// <summary>HojoIdの比較演算子</summary>
        public WhereQueryOperator HojoIdOperator
        {
            get { return m_HojoIdOperator; }
            set { m_HojoIdOperator = value; }
        }

        /// <summary>
        /// HsId filter, following the same pattern with HsIdOperator.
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
        /// CombinationMode has no list form, so only EqualTo can be defaulted here.
        /// </summary>
        private CombinationMode m_CombinationMode;
        /// <summary>CombinationMode(設定すると演算子が未指定なら等しいになります)</summary>
        public CombinationMode CombinationMode
        {
            get { return m_CombinationMode; }
            set
            {
                m_CombinationMode = value;
                // Assigning the enum's zero value still counts and sets EqualTo.
                if (m_CombinationModeOperator == WhereQueryOperator.None) m_CombinationModeOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Set this explicitly for any comparison other than EqualTo.
        /// </summary>
        private WhereQueryOperator m_CombinationModeOperator;
        /// <summary>CombinationModeの比較演算子</summary>
        public WhereQueryOperator CombinationModeOperator
        {
            get { return m_CombinationModeOperator; }
            set { m_CombinationModeOperator = value; }
        }

        /// <summary>
        /// ForeignCurrencyId filter, following the same pattern with ForeignCurrencyIdOperator.
        /// </summary>
        private int m_ForeignCurrencyId;
        /// <summary>ForeignCurrencyId(設定すると演算子が未指定なら等しいになります)</summary>
        public int ForeignCurrencyId
        {
            get { return m_ForeignCurrencyId; }
            set
            {
                m_ForeignCurrencyId = value;
                if (m_ForeignCurrencyIdOperator == WhereQueryOperator.None) m_ForeignCurrencyIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Assigning this list after ForeignCurrencyId leaves the operator at EqualTo.
        /// </summary>
        private List<int> m_ForeignCurrencyIdCollection = new List<int>();
        /// <summary>ForeignCurrencyId(複数。設定すると演算子が未指定ならいずれかに等しいになります)</summary>
        public List<int> ForeignCurrencyIdCollection
        {
            get { return m_ForeignCurrencyIdCollection; }
            set
            {
                m_ForeignCurrencyIdCollection = value;
                if (m_ForeignCurrencyIdOperator == WhereQueryOperator.None) m_ForeignCurrencyIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_ForeignCurrencyIdOperator;
        /// <summary>ForeignCurrencyIdの比較演算子</summary>
        public WhereQueryOperator ForeignCurrencyIdOperator
        {
            get { return m_ForeignCurrencyIdOperator; }
            set { m_ForeignCurrencyIdOperator = value; }
        }

        /// <summary>
        /// UpdateTime has no list form in this class; its setter defaults only to EqualTo.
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

        /// <summary>
        /// Starts at the enum's default value. Set it before UpdateTime to keep a different
        /// comparison.
        /// </summary>
        private WhereQueryOperator m_UpdateTimeOperator;
        /// <summary>UpdateTimeの比較演算子</summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }

        /// <summary>複製</summary>
        public new BEDateZanFCInfoCondition Clone()
        {
            // Typed copy made through the base serializer. The cast expects the result to be of
            // this class.
            return (BEDateZanFCInfoCondition)base.CloneBySerializer();
        }
    }
}

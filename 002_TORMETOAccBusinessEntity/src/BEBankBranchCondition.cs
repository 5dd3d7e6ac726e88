/*
 * Holds search conditions for the bank branch master and validates them with the rules of
 * BEBankBranch. Id, BankId, Code, Name and UpdateTime each have a single value, a list and a
 * WhereQueryOperator. Assigning the value or the list sets the operator to EqualTo or In, but only
 * while it is None. Validate joins the results of one private check per column plus one for the
 * sort type; each gives an empty string or a single message, and the joined text is kept for
 * GetInvalidMessage. Sorting defaults to Code ascending.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 支店名称マスタ問合条件エンティティ
    /// </summary>
    [Serializable]
    public class BEBankBranchCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region メンバ宣言

        /// <summary>
        /// 支店名称マスタ問合条件クラスのインスタンスを初期化します。
        /// </summary>
        public BEBankBranchCondition()
            : base()
        {
        }

        /// <summary>
        /// 支店名称マスタ問合条件クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="entityValue">支店名称マスタエンティティ</param>
        public BEBankBranchCondition(BEBankBranch entityValue)
            : this()
        {
            // Only Id is taken from the entity; through the setter this also sets IdOperator to
            // EqualTo if it was None. A null entity throws NullReferenceException.
            this.Id = entityValue.Id;
        }

        private Int32 m_Id;
        /// <summary>
        /// ID
        /// </summary>
        public Int32 Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // The first setter wins: once Id has set EqualTo, a later IdCollection assignment
                // keeps it, and an operator set explicitly beforehand is left alone.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Items added through the getter do not change IdOperator; only assigning the property
        /// does.
        /// </summary>
        private List<Int32> m_IdCollection = new List<Int32>();
        /// <summary>
        /// ID 複数指定用
        /// </summary>
        public List<Int32> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_IdOperator;
        /// <summary>
        /// Id 比較演算子プロパティ
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        private int m_BankId;
        /// <summary>
        /// 法人口座情報ID
        /// </summary>
        public int BankId
        {
            get { return m_BankId; }
            set
            {
                m_BankId = value;
                if (m_BankIdOperator == WhereQueryOperator.None) m_BankIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// The field is declared List&lt;Int32&gt; behind a List&lt;int&gt; property; the two are
        /// the same type.
        /// </summary>
        private List<Int32> m_BankIdCollection = new List<Int32>();
        /// <summary>
        /// 法人口座情報ID 複数指定用
        /// </summary>
        public List<int> BankIdCollection
        {
            get { return m_BankIdCollection; }
            set
            {
                m_BankIdCollection = value;
                if (m_BankIdOperator == WhereQueryOperator.None) m_BankIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_BankIdOperator;
        /// <summary>
        /// BankId 比較演算子プロパティ
        /// </summary>
        public WhereQueryOperator BankIdOperator
        {
            get { return m_BankIdOperator; }
            set { m_BankIdOperator = value; }
        }

        private String m_Code;
        /// <summary>
        /// 店番号
        /// </summary>
        public String Code
        {
            get
            {
                // Null reads back as String.Empty, which ValidateCode then treats as not given.
                if (m_Code != null) return m_Code;
                return String.Empty;
            }
            set
            {
                m_Code = value;
                if (m_CodeOperator == WhereQueryOperator.None) m_CodeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<String> m_CodeCollection = new List<String>();
        /// <summary>
        /// 店番号 複数指定用
        /// </summary>
        public List<String> CodeCollection
        {
            get { return m_CodeCollection; }
            set
            {
                m_CodeCollection = value;
                if (m_CodeOperator == WhereQueryOperator.None) m_CodeOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_CodeOperator;
        /// <summary>
        /// Code 比較演算子プロパティ
        /// </summary>
        public WhereQueryOperator CodeOperator
        {
            get { return m_CodeOperator; }
            set { m_CodeOperator = value; }
        }

        private String m_Name;
        /// <summary>
        /// 支店名
        /// </summary>
        public String Name
        {
            get
            {
                if (m_Name != null) return m_Name;
                return String.Empty;
            }
            set
            {
                m_Name = value;
                if (m_NameOperator == WhereQueryOperator.None) m_NameOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<String> m_NameCollection = new List<String>();
        /// <summary>
        /// 支店名 複数指定用
        /// </summary>
        public List<String> NameCollection
        {
            get { return m_NameCollection; }
            set
            {
                m_NameCollection = value;
                if (m_NameOperator == WhereQueryOperator.None) m_NameOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_NameOperator;
        /// <summary>
        /// Name 比較演算子プロパティ
        /// </summary>
        public WhereQueryOperator NameOperator
        {
            get { return m_NameOperator; }
            set { m_NameOperator = value; }
        }

        private DateTime m_UpdateTime;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                m_UpdateTime = value;
                // UpdateTime has the same operator handling as the other columns but no step in
                // Validate.
                if (m_UpdateTimeOperator == WhereQueryOperator.None) m_UpdateTimeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<DateTime> m_UpdateTimeCollection = new List<DateTime>();
        /// <summary>
        /// 更新日付時間 複数指定用
        /// </summary>
        public List<DateTime> UpdateTimeCollection
        {
            get { return m_UpdateTimeCollection; }
            set
            {
                m_UpdateTimeCollection = value;
                if (m_UpdateTimeOperator == WhereQueryOperator.None) m_UpdateTimeOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_UpdateTimeOperator;
        /// <summary>
        /// UpdateTime 比較演算子プロパティ
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }

        /// <summary>
        /// Code is the default sort, matching the DefaultOrder alias of the enum, with
        /// OrderByDirection true for ascending.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Code;
        /// <summary>
        /// 並び替え順
        /// </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        private Boolean m_OrderByDirection = true;
        /// <summary>
        /// 並び替え順 昇順：True/降順：False
        /// </summary>
        public Boolean OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        private Boolean m_ByCache;
        /// <summary>
        /// キャッシュ参照の指定を行います。
        /// </summary>
        public Boolean ByCache
        {
            // Stored only; nothing in this class reads it.
            get { return m_ByCache; }
            set { m_ByCache = value; }
        }

        private String m_InvalidMessage = String.Empty;
        #endregion

        #region メソッド

        /// <summary>
        /// プロパティ値の妥当性を検証する
        /// </summary>
        public Boolean Validate()
        {
            StringBuilder message = new StringBuilder();

            // Reset first so an old failure text is not reported after a later successful
            // Validate.
            this.m_InvalidMessage = String.Empty;

            // The messages appear in this order: Id, BankId, Code, Name, then the sort type.
            message.Append(this.ValidateId());
            message.Append(this.ValidateBankId());
            message.Append(this.ValidateCode());
            message.Append(this.ValidateName());
            message.Append(this.ValidateOrderByType());

            if (0 < message.Length)
            {
                this.m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        private String ValidateId()
        {
            string resultMessage = String.Empty;

            // 0 counts as not given. Any other value, negative included, is checked by
            // BEBankBranch.ValidateId, which compares it with 0 through CheckGreater. A failure
            // returns at once and skips the list.
            if (this.Id != 0)
            {
                try
                {
                    BEBankBranch.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException e)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageSingle(e);
                    return resultMessage;
                }
            }

            if ((this.IdCollection == null)) return String.Empty;
            // FindIndex returns the index of the first element the delegate accepts and stops
            // there, so only the first rejected entry produces a message. A 0 in the list is not
            // skipped: for {7, 0, 9}, the search stops at 0 if CheckGreater rejects it, and 9 is
            // never checked.
            int checkIndex = this.IdCollection.FindIndex(delegate(System.Int32 id)
            {
                try
                {
                    BEBankBranch.ValidateId(id, true, null);
                }
                catch (TormetoBEException eIndividual)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageIndividual(eIndividual);
                    return true;
                }
                return false;
            });
            // -1 means none failed, which is also the result for an empty list.
            if (-1 != checkIndex) return resultMessage;

            return String.Empty;
        }

        private String ValidateBankId()
        {
            string resultMessage = String.Empty;

            // BankId follows the Id pattern, using BEBankBranch.ValidateBankId and its
            // CheckGreater test against 0.
            if (this.BankId != 0)
            {
                try
                {
                    BEBankBranch.ValidateBankId(this.BankId, true, null);
                }
                catch (TormetoBEException e)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageSingle(e);
                    return resultMessage;
                }
            }

            if ((this.BankIdCollection == null)) return String.Empty;
            int checkIndex = this.BankIdCollection.FindIndex(delegate (System.Int32 id)
            {
                try
                {
                    BEBankBranch.ValidateBankId(id, true, null);
                }
                catch (TormetoBEException eIndividual)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageIndividual(eIndividual);
                    return true;
                }
                return false;
            });
            if (-1 != checkIndex) return resultMessage;

            return String.Empty;
        }

        private String ValidateCode()
        {
            string resultMessage = String.Empty;

            // A non-empty single Code goes through the full entity rule, whatever CodeOperator
            // holds: the null and empty checks, exact length CodeLength (3) and the number check.
            // A one-character value such as "1" meets the same CheckEqualLength call against 3 as
            // a stored code would.
            if (!String.IsNullOrEmpty(this.Code))
            {
                try
                {
                    BEBankBranch.ValidateCode(this.Code, true, null);
                }
                catch (TormetoBEException e)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageSingle(e);
                    return resultMessage;
                }
            }

            if ((this.CodeCollection == null)) return String.Empty;
            // List entries are checked without the empty skip, so an empty string or null in
            // CodeCollection reaches CheckNull and CheckEmpty in BEBankBranch.ValidateCode.
            int checkIndex = this.CodeCollection.FindIndex(delegate(System.String code)
            {
                try
                {
                    BEBankBranch.ValidateCode(code, true, null);
                }
                catch (TormetoBEException eIndividual)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageIndividual(eIndividual);
                    return true;
                }
                return false;
            });
            if (-1 != checkIndex) return resultMessage;

            return String.Empty;
        }

        private String ValidateName()
        {
            string resultMessage = String.Empty;

            // Name is skipped when empty; otherwise BEBankBranch.ValidateName applies its null,
            // NameLength and empty checks, in that order.
            if (!String.IsNullOrEmpty(this.Name))
            {
                try
                {
                    BEBankBranch.ValidateName(this.Name, true, null);
                }
                catch (TormetoBEException e)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageSingle(e);
                    return resultMessage;
                }
            }

            if ((this.NameCollection == null)) return String.Empty;
            int checkIndex = this.NameCollection.FindIndex(delegate(System.String name)
            {
                try
                {
                    BEBankBranch.ValidateName(name, true, null);
                }
                catch (TormetoBEException eIndividual)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageIndividual(eIndividual);
                    return true;
                }
                return false;
            });
            if (-1 != checkIndex) return resultMessage;

            return String.Empty;
        }

        private String ValidateOrderByType()
        {
            String returnMessage = String.Empty;

            try
            {
                // Checks OrderBy against the nested OrderByType, whose members are None, Code and
                // the alias DefaultOrder.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException e)
            {
                // Uses the raw exception message plus two line breaks, not a MessageTool format.
                return e.Message + System.Environment.NewLine + System.Environment.NewLine;
            }

            return String.Empty;
        }

        /// <summary>
        /// 妥当性検証結果を取得する
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            // Text from the latest Validate; empty before any call or after a success.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// クラスの値をコピーする
        /// </summary>
        /// <param name="obj">コピー先のクラスインスタンス</param>
        public void CopyTo(BEBankBranchCondition obj)
        {
            // Copying is done entirely by BusinessEntityBase.CopyTo; this overload only narrows
            // the parameter type.
            base.CopyTo(obj);
        }
        /// <summary>
        /// クローンを作成する
        /// </summary>
        public new BEBankBranchCondition Clone()
        {
            // Typed Clone hiding the base one; the cast needs the base result to be a
            // BEBankBranchCondition.
            return (BEBankBranchCondition)base.Clone();
        }
        /// <summary>
        /// 並べ替えの型
        /// </summary>
        public enum OrderByType
        {
            ///並べ替えしない
            None,
            ///並べ替え(店番号)
            Code,
            /// <summary>
            /// DefaultOrder shares the value of Code, so both names give the same stored value.
            /// </summary>
            DefaultOrder = Code,
        }
        #endregion
    }
}

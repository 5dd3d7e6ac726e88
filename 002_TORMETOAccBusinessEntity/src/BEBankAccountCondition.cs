/*
 * Holds the search conditions for the corporate account master and checks them before use. Each
 * filterable column (Id, Code, Name, BankId, BankBranchId, UpdateTime) has three parts: a single
 * value, a list for multi-value matching and a WhereQueryOperator. Assigning the single value or
 * the list fills in the operator, but only while it is still None. Validate runs one private check
 * per column plus one for the sort type; each check returns either an empty string or one message,
 * and Validate joins them and stores the text for GetInvalidMessage. The column checks reuse the
 * static validators on BEBankAccount in throwing mode and turn a caught TormetoBEException into
 * text through MessageTool.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 法人口座名称マスタ問合条件エンティティ
    /// </summary>
    [Serializable]
    public class BEBankAccountCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region メンバ宣言

        /// <summary>
        /// 法人口座名称マスタ問合条件クラスのインスタンスを初期化します。
        /// </summary>
        public BEBankAccountCondition()
            : base()
        {
        }

        /// <summary>
        /// 法人口座名称マスタ問合条件クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="entityValue">法人口座名称マスタエンティティ</param>
        public BEBankAccountCondition(BEBankAccount entityValue)
            : this()
        {
            // Copies only the Id, so a condition built from an entity selects that one record.
            // Going through the property setter also sets IdOperator to EqualTo if it was None. A
            // null entityValue throws NullReferenceException here.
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
                // The operator is filled in only while it is None, so the first setter to run
                // wins. Setting Id = 5 and then assigning IdCollection leaves EqualTo in place,
                // and an operator assigned explicitly beforehand is never overwritten.
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.EqualTo;
            }
        }

        /// <summary>
        /// Starts as an empty list rather than null. Adding items through the getter does not touch
        /// IdOperator; only assigning a new list through the setter can switch it to In.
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
                // The setter accepts null; ValidateId then returns early instead of checking list
                // entries.
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary>
        /// Can be set directly to replace the automatic choice made by the Id and IdCollection
        /// setters; Validate does not look at it.
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>
        /// Id 比較演算子プロパティ
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        private String m_Code;
        /// <summary>
        /// 口座コード
        /// </summary>
        public String Code
        {
            get
            {
                // Null is reported as String.Empty, so callers and ValidateCode never see null,
                // whether the field was never set or was set to null.
                if (m_Code != null) return m_Code;
                return String.Empty;
            }
            set
            {
                m_Code = value;
                // Assigning null or an empty string still sets CodeOperator to EqualTo when it was
                // None, even though ValidateCode treats an empty Code as not given.
                if (m_CodeOperator == WhereQueryOperator.None) m_CodeOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<String> m_CodeCollection = new List<String>();
        /// <summary>
        /// 口座コード 複数指定用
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
        /// 口座名
        /// </summary>
        public String Name
        {
            get
            {
                // Same null-to-empty mapping as Code, so ValidateName sees an empty string when
                // nothing was set.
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
        /// 口座名 複数指定用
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

        private Int32 m_BankId;
        /// <summary>
        /// 法人口座番号
        /// </summary>
        public Int32 BankId
        {
            get { return m_BankId; }
            set
            {
                m_BankId = value;
                // BankId follows the same operator rule as Id: EqualTo from the single value and
                // In from the list, each only while the operator is None.
                if (m_BankIdOperator == WhereQueryOperator.None) m_BankIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<Int32> m_BankIdCollection = new List<Int32>();
        /// <summary>
        /// 法人口座番号 複数指定用
        /// </summary>
        public List<Int32> BankIdCollection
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

        private Int32 m_BankBranchId;
        /// <summary>
        /// 支店ID
        /// </summary>
        public Int32 BankBranchId
        {
            get { return m_BankBranchId; }
            set
            {
                m_BankBranchId = value;
                if (m_BankBranchIdOperator == WhereQueryOperator.None) m_BankBranchIdOperator = WhereQueryOperator.EqualTo;
            }
        }

        private List<Int32> m_BankBranchIdCollection = new List<Int32>();
        /// <summary>
        /// 支店ID 複数指定用
        /// </summary>
        public List<Int32> BankBranchIdCollection
        {
            get { return m_BankBranchIdCollection; }
            set
            {
                m_BankBranchIdCollection = value;
                // As with the other lists, a null assignment is allowed and makes
                // ValidateBankBranchId return early.
                if (m_BankBranchIdOperator == WhereQueryOperator.None) m_BankBranchIdOperator = WhereQueryOperator.In;
            }
        }

        private WhereQueryOperator m_BankBranchIdOperator;
        /// <summary>
        /// BankBranchId 比較演算子プロパティ
        /// </summary>
        public WhereQueryOperator BankBranchIdOperator
        {
            get { return m_BankBranchIdOperator; }
            set { m_BankBranchIdOperator = value; }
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
                // UpdateTime and its list get the same operator handling as the other columns, but
                // Validate has no step for them, so any DateTime value is accepted.
                m_UpdateTime = value;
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
        /// Defaults to sorting by Code, with OrderByDirection true for ascending order.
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

        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        private Boolean m_ByCache;
        /// <summary>
        /// キャッシュ参照の指定を行います。
        /// </summary>
        public Boolean ByCache
        {
            get { return m_ByCache; }
            set { m_ByCache = value; }
        }

        /// <summary>
        /// Result text of the last Validate call; empty until Validate finds a problem.
        /// </summary>
        private String m_InvalidMessage = String.Empty;
        #endregion

        #region メソッド

        /// <summary>
        /// プロパティ値の妥当性を検証する
        /// </summary>
        public Boolean Validate()
        {
            StringBuilder message = new StringBuilder();

            // Cleared first so a message from an earlier failed run does not survive a later
            // successful one.
            this.m_InvalidMessage = String.Empty;

            // Each step returns String.Empty or one message, so the order of these calls is the
            // order of the messages in the stored text. Example: a bad Id and a bad Name give the
            // Id message followed by the Name message, and Validate returns false.
            message.Append(this.ValidateId());
            message.Append(this.ValidateCode());
            message.Append(this.ValidateName());
            message.Append(this.ValidateBankId());
            message.Append(this.ValidateBankBranchId());
            message.Append(this.ValidateOrderByType());

            // Any non-empty fragment counts as failure; the test is on total length, not on how
            // many columns failed.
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

            // Zero means the single Id was not given, so it is not validated. Any other value,
            // negative included, goes to BEBankAccount.ValidateId with throwOnError true, so a
            // failure arrives as TormetoBEException.
            if (this.Id != 0)
            {
                try
                {
                    BEBankAccount.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException e)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageSingle(e);
                    // Returning here skips the IdCollection check, so each column yields at most
                    // one message.
                    return resultMessage;
                }
            }

            if ((this.IdCollection == null)) return String.Empty;
            // FindIndex stops at the first element for which the delegate returns true, so only
            // the first invalid entry is reported. Unlike the single Id, a 0 in the list is not
            // skipped and is passed to the validator like any other value. Example: for {4, 0,
            // -1}, 4 is checked, then 0, and the search stops there if 0 is rejected.
            int checkIndex = this.IdCollection.FindIndex(delegate(System.Int32 id)
            {
                try
                {
                    BEBankAccount.ValidateId(id, true, null);
                }
                catch (TormetoBEException eIndividual)
                {
                    // The delegate writes to the captured resultMessage, which the enclosing
                    // method then returns.
                    resultMessage = MessageTool.CreateConditionErrorMessageIndividual(eIndividual);
                    return true;
                }
                return false;
            });
            // -1 means no element failed; an empty list also gives -1.
            if (-1 != checkIndex) return resultMessage;

            return String.Empty;
        }

        private String ValidateCode()
        {
            string resultMessage = String.Empty;

            // Because of the Code getter, IsNullOrEmpty sees an empty string for both null and "",
            // so either one means no single code was given. Whitespace-only text is not empty and
            // is validated.
            if (!String.IsNullOrEmpty(this.Code))
            {
                try
                {
                    BEBankAccount.ValidateCode(this.Code, true, null);
                }
                catch (TormetoBEException e)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageSingle(e);
                    return resultMessage;
                }
            }

            if ((this.CodeCollection == null)) return String.Empty;
            // Every list entry, null and empty strings included, goes to
            // BEBankAccount.ValidateCode; the first one that throws ends the search.
            int checkIndex = this.CodeCollection.FindIndex(delegate(System.String code)
            {
                try
                {
                    BEBankAccount.ValidateCode(code, true, null);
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

            // Name uses the same skip-if-empty rule and first-failure reporting as Code.
            if (!String.IsNullOrEmpty(this.Name))
            {
                try
                {
                    BEBankAccount.ValidateName(this.Name, true, null);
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
                    BEBankAccount.ValidateName(name, true, null);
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

        private String ValidateBankId()
        {
            string resultMessage = String.Empty;

            // BankId 0 counts as not given, the same as Id; list entries are checked without that
            // skip.
            if (this.BankId != 0)
            {
                try
                {
                    BEBankAccount.ValidateBankId(this.BankId, true, null);
                }
                catch (TormetoBEException e)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageSingle(e);
                    return resultMessage;
                }
            }

            if ((this.BankIdCollection == null)) return String.Empty;
            int checkIndex = this.BankIdCollection.FindIndex(delegate(System.Int32 id)
            {
                try
                {
                    BEBankAccount.ValidateBankId(id, true, null);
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

        private String ValidateBankBranchId()
        {
            string resultMessage = String.Empty;

            // Same pattern: the single value is checked first and returns on failure, then the
            // first failing list entry is reported.
            if (this.BankBranchId != 0)
            {
                try
                {
                    BEBankAccount.ValidateBankBranchId(this.BankBranchId, true, null);
                }
                catch (TormetoBEException e)
                {
                    resultMessage = MessageTool.CreateConditionErrorMessageSingle(e);
                    return resultMessage;
                }
            }

            if ((this.BankBranchIdCollection == null)) return String.Empty;
            int checkIndex = this.BankBranchIdCollection.FindIndex(delegate(System.Int32 id)
            {
                try
                {
                    BEBankAccount.ValidateBankBranchId(id, true, null);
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
                // CheckEnum is given the nested OrderByType; its declared members are None, Code
                // and the alias NoSort.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException e)
            {
                // Unlike the column checks, this uses the exception message directly, followed by
                // two line breaks, instead of a MessageTool format.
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
            // Returns the text stored by the most recent Validate; it stays empty if Validate was
            // never called or last succeeded.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// クラスの値をコピーする
        /// </summary>
        /// <param name="obj">コピー先のクラスインスタンス</param>
        public void CopyTo(BEBankAccountCondition obj)
        {
            // All copying is left to BusinessEntityBase.CopyTo; this overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }
        /// <summary>
        /// クローンを作成する
        /// </summary>
        public new BEBankAccountCondition Clone()
        {
            // Hides the base Clone with a typed result; the cast throws InvalidCastException if
            // the base method returns an object of another type.
            return (BEBankAccountCondition)base.Clone();
        }
        /// <summary>
        /// 並べ替えの型
        /// </summary>
        public enum OrderByType
        {
            ///並べ替えしない
            None,
            ///並べ替え(口座コード)
            Code,
            /// <summary>
            /// NoSort has the same value as None, so either name gives the same stored value.
            /// </summary>
            NoSort = None,
        }


        #endregion
    }
}

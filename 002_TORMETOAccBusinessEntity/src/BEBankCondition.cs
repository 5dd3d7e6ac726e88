/*
 * Holds search conditions for bank records. For each of Id, Code, Name and UpdateTime it keeps a
 * single value, an OR list of values and a WhereQueryOperator, and it also keeps a sort order and
 * a ByCache flag. Setting a value or a list fills in that field's operator (Equal or
 * IncludedInTheCollection) only while the operator is still None, so the first assignment decides
 * it unless the operator is set directly. Validate passes the single values and each list entry to
 * BEBank's checks and stores the combined messages. GetInvalidMessage returns those messages, so
 * it is meaningful only after Validate has run. Copying and cloning are handed to the base class.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 銀行の検索条件
    /// </summary>
    [Serializable]
    public class BEBankCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region 定数

        /// <summary>
        /// 並び替え順 定義
        /// </summary>
        public enum OrderByType
        {
            /// <summary>指定なし</summary>
            None = 0,
            /// <summary>コード</summary>
            Code = 1,
            /// <summary>
            /// Equal is an alias of Code with the same value 1, so both names pass the enum check
            /// and select the same sort.
            /// </summary>
            Equal = Code,
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 銀行の検索条件を生成します。
        /// </summary>
        public BEBankCondition()
        {
        }

        /// <summary>
        /// 指定した銀行から銀行の検索条件を生成します。
        /// </summary>
        /// <param name="entityValue">生成元となる銀行</param>
        /// <remarks>
        /// 条件に使用する項目は、
        /// プロパティに値を設定すると条件演算子が自動設定されます。
        /// </remarks>
        public BEBankCondition(BEBank entityValue)
        {
            // Only Id is taken from the bank. Because it is set through the Id property,
            // IdOperator becomes Equal, and every other condition keeps its default with operator
            // None.
            this.Id = entityValue.Id;
        }
        #endregion

        #region プロパティ

        #region Id
        /// <summary>
        /// Zero is the default, and ValidateId treats zero as no single Id given, so zero is never
        /// checked.
        /// </summary>
        private int m_Id;

        /// <summary>
        /// Idを取得または設定します。
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
                // The operator is filled in only while it is still None. For example, setting Id =
                // 5 and then IdCollection = [1, 2] leaves IdOperator at Equal, so a list search in
                // that order needs IdOperator set explicitly.
                if (this.m_IdOperator == WhereQueryOperator.None)
                    this.m_IdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Starts as an empty list, so the getter returns null only if a caller assigns null.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>
        /// Id一致検索条件（OR条件）を取得または設定します。
        /// </summary>
        public List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            set
            {
                this.m_IdCollection = value;
                // Assigning null still switches a None operator to IncludedInTheCollection, while
                // ValidateId then skips the list because it is null.
                if (this.m_IdOperator == WhereQueryOperator.None)
                    this.m_IdOperator = WhereQueryOperator.IncludedInTheCollection;
            }
        }

        /// <summary>
        /// None means no condition on Id. It changes only through the two setters above or through
        /// IdOperator.
        /// </summary>
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;

        /// <summary>
        /// Idに対する条件演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }
        #endregion

        /// <summary>
        /// コードを取得または設定します。
        /// </summary>
        #region Code
        private string m_Code;

        /// <summary>
        /// Codeを取得または設定します。
        /// </summary>
        public string Code
        {
            // A null code is read back as an empty string, so ValidateCode's IsNullOrEmpty test
            // treats unset and empty alike and skips the single check.
            get { return (this.m_Code != null) ? this.m_Code : string.Empty; }
            set
            {
                this.m_Code = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                    this.m_CodeOperator = WhereQueryOperator.Equal;
            }
        }

        private List<string> m_CodeCollection = new List<string>();
        /// <summary>
        /// Code一致検索条件（OR条件）を取得または設定します。
        /// </summary>
        public List<string> CodeCollection
        {
            get { return this.m_CodeCollection; }
            set
            {
                this.m_CodeCollection = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                    this.m_CodeOperator = WhereQueryOperator.IncludedInTheCollection;
            }
        }

        private WhereQueryOperator m_CodeOperator = WhereQueryOperator.None;

        /// <summary>
        /// Codeに対する条件演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator CodeOperator
        {
            get { return this.m_CodeOperator; }
            set { this.m_CodeOperator = value; }
        }
        #endregion
        /// <summary>
        /// 名称を取得または設定します。
        /// </summary>
        #region Name
        private string m_Name;

        /// <summary>
        /// Nameを取得または設定します。
        /// </summary>
        public string Name
        {
            // Like Code, a null name reads as empty, and the single Name is validated only when it
            // is non-empty.
            get { return (this.m_Name != null) ? this.m_Name : string.Empty; }
            set
            {
                this.m_Name = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                    this.m_NameOperator = WhereQueryOperator.Equal;
            }
        }

        private List<string> m_NameCollection = new List<string>();
        /// <summary>
        /// Name一致検索条件（OR条件）を取得または設定します。
        /// </summary>
        public List<string> NameCollection
        {
            get { return this.m_NameCollection; }
            set
            {
                this.m_NameCollection = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                    this.m_NameOperator = WhereQueryOperator.IncludedInTheCollection;
            }
        }

        private WhereQueryOperator m_NameOperator = WhereQueryOperator.None;

        /// <summary>
        /// Nameに対する条件演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator NameOperator
        {
            get { return this.m_NameOperator; }
            set { this.m_NameOperator = value; }
        }
        #endregion

        /// <summary>
        /// 更新日時を取得または設定します。
        /// </summary>
        #region UpdateTime

        private DateTime m_UpdateTime;

        /// <summary>
        /// UpdateTimeを取得または設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            // Validate does not look at UpdateTime, its list or its operator; these setters only
            // record the value and pick an operator.
            get { return this.m_UpdateTime; }
            set
            {
                this.m_UpdateTime = value;
                if (this.m_UpdateTimeOperator == WhereQueryOperator.None)
                    this.m_UpdateTimeOperator = WhereQueryOperator.Equal;
            }
        }

        private List<DateTime> m_UpdateTimeCollection = new List<DateTime>();
        /// <summary>
        /// UpdateTime一致検索条件（OR条件）を取得または設定します。
        /// </summary>
        public List<DateTime> UpdateTimeCollection
        {
            get { return this.m_UpdateTimeCollection; }
            set
            {
                this.m_UpdateTimeCollection = value;
                if (this.m_UpdateTimeOperator == WhereQueryOperator.None)
                    this.m_UpdateTimeOperator = WhereQueryOperator.IncludedInTheCollection;
            }
        }

        private WhereQueryOperator m_UpdateTimeOperator = WhereQueryOperator.None;

        /// <summary>
        /// UpdateTimeに対する条件演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return this.m_UpdateTimeOperator; }
            set { this.m_UpdateTimeOperator = value; }
        }
        #endregion

        /// <summary>
        /// 並び替え順
        /// </summary>
        #region OrderBy
        private BEBankCondition.OrderByType m_OrderBy = BEBankCondition.OrderByType.Code;
        /// <summary>
        /// Defaults to Code. ValidateOrderByType passes this value to EntityValidator.CheckEnum
        /// against OrderByType.
        /// </summary>
        public BEBankCondition.OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }

        /// <summary>
        /// Defaults to true; no method in this class reads it.
        /// </summary>
        private bool m_OrderByDirection = true;
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }
        #endregion
        /// <summary>
        /// キャッシュから取得フラグを設定および取得します。
        /// </summary>
        #region ByCache
        private bool m_ByCache = false;

        /// <summary>
        /// ByCacheを取得または設定します。
        /// </summary>
        public bool ByCache
        {
            // Defaults to false; no method in this class reads it.
            get { return this.m_ByCache; }
            set { this.m_ByCache = value; }
        }
        #endregion
        #endregion

        #region メソッド

        #region Validate
        /// <summary>
        /// Holds the text from the most recent Validate call. It is empty before the first call and
        /// after a passing call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// エンティティの値をチェックします。
        /// </summary>
        /// <remarks>
        /// エンティティの値に不正が無いことの検証する場合にcallします。
        /// 不正がみつかった場合（戻り値：false）については、
        /// GetInvalidMessageで内容を取得できます。
        /// </remarks>
        /// <returns>
        /// 処理結果
        /// true : 有効   false : 無効
        /// </returns>
        public bool Validate()
        {
            StringBuilder message = new StringBuilder();

            // Cleared first so that a message from an earlier failed run does not survive a later
            // passing run.
            m_InvalidMessage = string.Empty;

            // Each helper returns an empty string when its field passes, so only failures add
            // text. The call order fixes the order of messages: Id, Code, Name, then sort order.
            message.Append(this.ValidateId());
            message.Append(this.ValidateCode());
            message.Append(this.ValidateName());

            message.Append(this.ValidateOrderByType());

            // Any text means at least one check failed. For example, a bad Code together with a
            // bad OrderBy gives one combined message and a result of false.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }

            return true;
        }

        private string ValidateId()
        {
            string message = string.Empty;

            // The single Id is checked only when non-zero. BEBank.ValidateId is called with true
            // and reports a failure by throwing TormetoBEException.
            if (this.Id != 0)
            {
                try
                {
                    BEBank.ValidateId(this.Id, true);
                }
                catch (TormetoBEException cex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(cex);
                    // A failing single value returns at once, so the list is not checked and Id
                    // reports only this one message.
                    return message;
                }
            }

            // A null list counts as no list condition and passes.
            if (this.IdCollection == null)
                return string.Empty;

            // FindIndex stops at the first entry whose check throws. The delegate stores that
            // entry's message in the captured variable and returns true, so for [3, bad, bad] only
            // the second entry's message comes back. List entries of 0 are checked too, unlike the
            // single Id.
            if (this.IdCollection.FindIndex(delegate(int id)
            {
                try
                {
                    BEBank.ValidateId(id, true);
                }
                catch (TormetoBEException cex)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(cex);
                    return true;
                }

                return false;
            }) != -1)
            {
                return message;
            }

            // Reached when the list is empty or every entry passed.
            return string.Empty;
        }

        /// <summary>
        /// Same pattern as ValidateId: the single value first, then the list up to its first bad
        /// entry, giving at most one message for Code.
        /// </summary>
        private string ValidateCode()
        {
            string message = string.Empty;

            if (!String.IsNullOrEmpty(this.Code))
            {
                try
                {
                    BEBank.ValidateCode(this.Code, true);
                }
                catch (TormetoBEException cex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(cex);
                    return message;
                }
            }

            if (this.CodeCollection == null)
                return string.Empty;

            // List entries get no IsNullOrEmpty test, so empty or null codes in the list are still
            // passed to BEBank.ValidateCode.
            if (this.CodeCollection.FindIndex(delegate(string code)
            {
                try
                {
                    BEBank.ValidateCode(code, true);
                }
                catch (TormetoBEException cex)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(cex);
                    return true;
                }

                return false;
            }) != -1)
            {
                return message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Mirrors ValidateCode for Name, using BEBank.ValidateName with the same skip of an empty
        /// single value.
        /// </summary>
        private string ValidateName()
        {
            string message = string.Empty;

            if (!String.IsNullOrEmpty(this.Name))
            {
                try
                {
                    BEBank.ValidateName(this.Name, true);
                }
                catch (TormetoBEException cex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(cex);
                    return message;
                }
            }

            if (this.NameCollection == null)
                return string.Empty;

            // As with codes, every list entry is checked regardless of being empty, and only the
            // first failure's message is kept.
            if (this.NameCollection.FindIndex(delegate(string name)
            {
                try
                {
                    BEBank.ValidateName(name, true);
                }
                catch (TormetoBEException cex)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(cex);
                    return true;
                }

                return false;
            }) != -1)
            {
                return message;
            }

            return string.Empty;
        }

        private string ValidateOrderByType()
        {
            try
            {
                // The last argument is the field label for the sort order.
                EntityValidator.CheckEnum(this.OrderBy, typeof(BEBankCondition.OrderByType), "並び替え順");
            }
            catch (TormetoBEException cex)
            {
                // The exception text is used directly rather than through MessageTool, followed by
                // two line breaks.
                return cex.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }

        /// <summary>
        /// エンティティの値のチェックで無効となった場合に
        /// 最後にチェックしたエンティティの値のエラー内容を取得します。
        /// </summary>
        /// <returns>エラー内容</returns>
        /// <remarks>
        /// Validate()にて無効（戻り値：false）が返却された場合に
        /// このメソッドで内容を取得できます。
        /// </remarks>
        public string GetInvalidMessage()
        {
            // Does not run validation; it returns whatever the latest Validate call stored.
            return m_InvalidMessage;
        }
        #endregion
        #region CopyTo
        /// <summary>
        /// エンティティの各プロパティの値を、指定したエンティティにコピーします。
        /// </summary>
        /// <param name="obj">コピー先のエンティティ</param>
        /// <remarks>
        /// このメソッドはディープコピー（値渡し）を行います。
        /// </remarks>
        public void CopyTo(BEBankCondition obj)
        {
            // All copying is done by the base class; this overload only narrows the parameter
            // type.
            base.CopyTo(obj);
        }
        #endregion
        #region Clone
        /// <summary>
        /// エンティティの複製を生成します。
        /// </summary>
        /// <returns>複製したエンティティ</returns>
        /// <remarks>
        /// このメソッドはディープコピー（値渡し）を行います。
        /// </remarks>
        public new BEBankCondition Clone()
        {
            // The new modifier hides the base Clone. The base result is cast back, so anything
            // other than a BEBankCondition there makes the cast throw InvalidCastException.
            return (BEBankCondition)base.Clone();
        }
        #endregion

        #endregion
    }
}

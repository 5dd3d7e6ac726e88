/*
 * Describes a search filter over the business master. For Id, MgrId, Code, ExtendedCode, Name and
 * UpdateTime it holds a single value, for all but UpdateTime also a list, and a WhereQueryOperator
 * saying how to compare. Setting a value or list switches its operator from NotApplicable to Equal
 * or IN only on the first such assignment, so later assignments and any operator set beforehand
 * are kept. Validate reuses BEBu's static field checks on non-default single values and on every
 * list element, adds enum checks for AreaType and OrderBy, and stores the joined messages for
 * GetInvalidMessage.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;
    using TORMETO.Acc.BusinessEntity.Interfaces;

    /// <summary>
    /// 事業マスターを検索する条件情報を表すクラスです。
    /// </summary>
    /// <remarks>
    /// 主に事業マスターを検索する条件情報を取得する場合に使用します。
    /// </remarks>
    [Serializable]
    public class BEBuCondition : BusinessEntityBase, IConditionaDataArea, IConditionAreaType
    {
        /// <summary>
        /// 無効メッセージを格納します。
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region Constructor

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BEBuCondition()
            : base()
        { }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="entityValue">ビジネスエンティティを指定します。</param>
        public BEBuCondition(BEBu entityValue)
            : base()
        {
            // Only the Id is taken from the entity, and it goes through the setter, so IdOperator
            // becomes Equal. A null entity throws NullReferenceException.
            this.Id = entityValue.Id;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// ID項目を取得/設定します。
        /// </summary>
        public int Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                this.m_Id = value;
                // Only a NotApplicable operator is replaced. Assigning Id = 5 on a fresh condition
                // gives Equal, but if IdCollection was assigned first the operator is already IN
                // and stays IN. Assigning 0 also switches the operator, although Validate treats 0
                // as not given.
                if (this.m_IdOperator == WhereQueryOperator.NotApplicable)
                    this.m_IdOperator = WhereQueryOperator.Equal;
            }
        }
        private int m_Id;

        /// <summary>
        /// ID項目のコレクションを取得/設定します。
        /// </summary>
        public List<int> IdCollection
        {
            get
            {
                return this.m_IdCollection;
            }
            set
            {
                // The list reference itself is stored, so later changes the caller makes to that
                // list affect this condition. A null list is accepted, and Validate then skips it.
                this.m_IdCollection = value;
                if (this.m_IdOperator == WhereQueryOperator.NotApplicable)
                    this.m_IdOperator = WhereQueryOperator.IN;
            }
        }
        /// <summary>
        /// Starts as an empty list, so the getter returns null only after null has been assigned.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// ID項目の比較演算子(抽出条件:指定あり or 指定なし)
        /// を取得/設定します。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get
            {
                return this.m_IdOperator;
            }
            set
            {
                // A directly set operator is never overridden by the value setters. Set it before
                // the value to keep it, or after the value to replace the automatic choice.
                this.m_IdOperator = value;
            }
        }
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.NotApplicable;

        /// <summary>
        /// 会計区分ID項目を取得/設定します。
        /// </summary>
        public int MgrId
        {
            get
            {
                return this.m_MgrId;
            }
            set
            {
                this.m_MgrId = value;
                // Same first-assignment rule as Id: Equal only if the operator is still
                // NotApplicable.
                if (this.m_MgrIdOperator == WhereQueryOperator.NotApplicable)
                    this.m_MgrIdOperator = WhereQueryOperator.Equal;
            }
        }
        private int m_MgrId;

        /// <summary>
        /// 会計区分ID項目のコレクションを取得/設定します。
        /// </summary>
        public List<int> MgrIdCollection
        {
            get
            {
                return this.m_MgrIdCollection;
            }
            set
            {
                this.m_MgrIdCollection = value;
                // IN is chosen only when no operator was set yet; assigning MgrId first leaves
                // Equal in place.
                if (this.m_MgrIdOperator == WhereQueryOperator.NotApplicable)
                    this.m_MgrIdOperator = WhereQueryOperator.IN;
            }
        }
        private List<int> m_MgrIdCollection = new List<int>();

        /// <summary>
        /// 会計区分ID項目の比較演算子(抽出条件:指定あり or 指定なし)
        /// を取得/設定します。
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            get
            {
                return this.m_MgrIdOperator;
            }
            set
            {
                this.m_MgrIdOperator = value;
            }
        }
        private WhereQueryOperator m_MgrIdOperator = WhereQueryOperator.NotApplicable;

        /// <summary>
        /// コード項目を取得/設定します。
        /// </summary>
        public string Code
        {
            get
            {
                // A null Code reads back as empty, so callers never see null, though the field
                // itself may hold null.
                if (this.m_Code != null)
                    return this.m_Code;
                else
                    return string.Empty;
            }
            set
            {
                // Unlike BEBu.Code, the value is stored untrimmed. Trailing spaces are kept and
                // reach ValidateCode, where CheckCode rejects a trailing space. Assigning null
                // still switches the operator to Equal.
                this.m_Code = value;
                if (this.m_CodeOperator == WhereQueryOperator.NotApplicable)
                    this.m_CodeOperator = WhereQueryOperator.Equal;
            }
        }
        private string m_Code;

        /// <summary>
        /// コード項目のコレクションを取得/設定します。
        /// </summary>
        public List<string> CodeCollection
        {
            get
            {
                return this.m_CodeCollection;
            }
            set
            {
                // Stored by reference like IdCollection. Validate checks every element, including
                // empty strings, which BEBu.ValidateCode rejects through CheckEmpty.
                this.m_CodeCollection = value;
                if (this.m_CodeOperator == WhereQueryOperator.NotApplicable)
                    this.m_CodeOperator = WhereQueryOperator.IN;
            }
        }
        private List<string> m_CodeCollection = new List<string>();

        /// <summary>
        /// コード項目の比較演算子(抽出条件:指定あり or 指定なし)
        /// を取得/設定します。
        /// </summary>
        public WhereQueryOperator CodeOperator
        {
            get
            {
                return this.m_CodeOperator;
            }
            set
            {
                this.m_CodeOperator = value;
            }
        }
        private WhereQueryOperator m_CodeOperator = WhereQueryOperator.NotApplicable;

        /// <summary>
        /// 拡張コード項目を取得/設定します。
        /// </summary>
        public string ExtendedCode
        {
            get
            {
                if (this.m_ExtendedCode != null)
                    return this.m_ExtendedCode;
                else
                    return string.Empty;
            }
            set
            {
                // Stored untrimmed, as with Code, and null reads back as empty through the getter.
                this.m_ExtendedCode = value;
                if (this.m_ExtendedCodeOperator == WhereQueryOperator.NotApplicable)
                    this.m_ExtendedCodeOperator = WhereQueryOperator.Equal;
            }
        }
        private string m_ExtendedCode;

        /// <summary>
        /// 拡張コード項目のコレクションを取得/設定します。
        /// </summary>
        public List<string> ExtendedCodeCollection
        {
            get
            {
                return this.m_ExtendedCodeCollection;
            }
            set
            {
                this.m_ExtendedCodeCollection = value;
                // Elements are checked with BEBu.ValidateExtendedCode, which lets an empty entry
                // pass.
                if (this.m_ExtendedCodeOperator == WhereQueryOperator.NotApplicable)
                    this.m_ExtendedCodeOperator = WhereQueryOperator.IN;
            }
        }
        private List<string> m_ExtendedCodeCollection = new List<string>();

        /// <summary>
        /// 拡張コード項目の比較演算子(抽出条件:指定あり or 指定なし)
        /// を取得/設定します。
        /// </summary>
        public WhereQueryOperator ExtendedCodeOperator
        {
            get
            {
                return this.m_ExtendedCodeOperator;
            }
            set
            {
                this.m_ExtendedCodeOperator = value;
            }
        }
        private WhereQueryOperator m_ExtendedCodeOperator = WhereQueryOperator.NotApplicable;

        /// <summary>
        /// 名前項目を取得/設定します。
        /// </summary>
        public string Name
        {
            get
            {
                if (this.m_Name != null)
                    return this.m_Name;
                else
                    return string.Empty;
            }
            set
            {
                // Stored untrimmed; null assignment still switches the operator to Equal.
                this.m_Name = value;
                if (this.m_NameOperator == WhereQueryOperator.NotApplicable)
                    this.m_NameOperator = WhereQueryOperator.Equal;
            }
        }
        private string m_Name;

        /// <summary>
        /// 名前項目のコレクションを取得/設定します。
        /// </summary>
        public List<string> NameCollection
        {
            get
            {
                return this.m_NameCollection;
            }
            set
            {
                // Each element must pass BEBu.ValidateName, so an empty entry fails Validate.
                this.m_NameCollection = value;
                if (this.m_NameOperator == WhereQueryOperator.NotApplicable)
                    this.m_NameOperator = WhereQueryOperator.IN;
            }
        }
        private List<string> m_NameCollection = new List<string>();

        /// <summary>
        /// 名前項目の比較演算子(抽出条件:指定あり or 指定なし)
        /// を取得/設定します。
        /// </summary>
        public WhereQueryOperator NameOperator
        {
            get
            {
                return this.m_NameOperator;
            }
            set
            {
                this.m_NameOperator = value;
            }
        }
        private WhereQueryOperator m_NameOperator = WhereQueryOperator.NotApplicable;

        /// <summary>
        /// 更新日付時間項目を取得/設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return this.m_UpdateTime;
            }
            set
            {
                // UpdateTime has no list and no validation. Assigning any value, even
                // default(DateTime), sets the operator to Equal.
                this.m_UpdateTime = value;
                if (this.m_UpdateTimeOperator == WhereQueryOperator.NotApplicable)
                    this.m_UpdateTimeOperator = WhereQueryOperator.Equal;
            }
        }
        private DateTime m_UpdateTime;

        /// <summary>
        /// 更新日付時間項目の比較演算子(抽出条件:指定あり or 指定なし)
        /// を取得/設定します。
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get
            {
                return this.m_UpdateTimeOperator;
            }
            set
            {
                this.m_UpdateTimeOperator = value;
            }
        }
        private WhereQueryOperator m_UpdateTimeOperator = WhereQueryOperator.NotApplicable;

        /// <summary>
        /// 並び替え順を取得/設定します。
        /// </summary>
        public OrderByType OrderBy
        {
            // Defaults to Code. Validate passes this value to CheckEnum against OrderByType.
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }
        /// <summary>並び替え順を格納します。</summary>
        private OrderByType m_OrderBy = OrderByType.Code;

        /// <summary>
        /// 並び替え順(昇順、降順)を取得/設定します。
        /// </summary>
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }
        /// <summary>
        /// 並び替え順(昇順、降順)Flagです。
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// キャッシュを利用して取得するかどうかを取得/設定します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// <c>true</c>に設定すると、キャッシュを利用して取得するので、キャッシュを利用していない場合は
        /// 毎回データベースから取得します。
        /// </para>
        /// </remarks>
        public bool ByCache
        {
            get { return this.m_ByCache; }
            set { this.m_ByCache = value; }
        }
        private bool m_ByCache;

        #region IConditionaDataArea　メンバ

        /// <summary>
        /// 領域区分を取得/設定します。
        /// </summary>
        public AreaType AreaType { get; set; }

        /// <summary>
        /// データ領域名を取得/設定します。
        /// </summary>
        public string DataAreaName { get; set; }

        #endregion
        /// <summary>
        /// 削除可能フラグを取得/設定します。
        /// </summary>
        public bool Deletable { get; set; }

        /// <summary>
        /// 条件式を取得/設定します。
        /// </summary>
        public WhereQueryOperator DeletableOperator { get; set; }


        /// <summary>
        /// 事業グループを取得/設定します。
        /// </summary>
        public bool IsSelectBuGroup { get; set; }

        #endregion

        #region Interface implement of IObjectValidatable

        /// <summary>
        /// 妥当性検証を行います。
        /// </summary>
        /// <returns>妥当であれば<c>true</c>、妥当でなければ<c>false</c>を返します。</returns>
        /// <exception cref="TormetoBEIntegerException">整数が不正なの時に発生する例外</exception>
        /// <exception cref="TormetoBEAreaException">データ領域名が不正なの時に発生する例外</exception>
        /// <exception cref="TormetoBEUndefinedException">領域区分が不正なの時に発生する例外</exception>
        public bool Validate()
        {
            // ビジネスエンティティを検証します。
            StringBuilder errorMessage = new StringBuilder();

            // 無効メッセージをクリア
            this.m_InvalidMessage = string.Empty;
            // ID
            errorMessage.Append(this.ValidateId());
            // 会計区分ID
            errorMessage.Append(this.ValidateMgrId());
            // コード
            errorMessage.Append(this.ValidateCode());
            // 拡張コード
            errorMessage.Append(this.ValidateExtendedCode());
            // 事業名
            errorMessage.Append(this.ValidateName());
            // 領域区分
            errorMessage.Append(this.ValidateAreaType());
            // 並び替え順
            errorMessage.Append(this.ValidateOrderByType());

            // 無効メッセージを格納
            if (0 < errorMessage.Length)
            {
                // Each helper returns an already formatted message or an empty string, so the
                // parts are appended with no separator, and any non-empty part makes the result
                // false. Kana, UpdateTime, Deletable and DataAreaName take no part in these
                // checks.
                this.m_InvalidMessage = errorMessage.ToString();
                return false;
            }
            // A passing run leaves the message empty because it was cleared at the start.
            return true;
        }

        /// <summary>
        /// ID項目の妥当性チェックを行います。
        /// </summary>
        /// <returns>妥当性に問題がある可能性のあるメッセージを返します。</returns>
        private string ValidateId()
        {
            // retVal is written from inside the FindIndex delegate below; that is how the failing
            // element's message leaves the lambda.
            string retVal = string.Empty;
            // Zero means no single Id was given and is not checked. A nonzero value is checked
            // first, and if it fails its message is returned at once without looking at the list.
            if (this.Id != 0)
            {
                try
                {
                    BEBu.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException be)
                {
                    // Formatted as an error on the single value; list failures use the Individual
                    // variant instead.
                    retVal = MessageTool.CreateConditionErrorMessageSingle(be);
                    return retVal;
                }
            }

            // A null list counts as no list.
            if (this.IdCollection == null)
                return string.Empty;

            // FindIndex stops at the first element the predicate accepts, here the first one that
            // fails ValidateId, so at most one list error is reported. With IdCollection {5, x, y}
            // where x fails, index is 1 and y is never checked.
            int index = this.IdCollection.FindIndex(
                delegate(int id)
                {
                    try
                    {
                        BEBu.ValidateId(id, true, null);
                    }
                    catch (TormetoBEException be)
                    {
                        retVal = MessageTool.CreateConditionErrorMessageIndividual(be);
                        // Returning true marks this element as the failing one and ends the
                        // search.
                        return true;
                    }
                    return false;
                });
            // index is -1 only when every element passed or the list was empty.
            if (index != -1)
                return retVal;

            return string.Empty;
        }

        /// <summary>
        /// 会計区分ID項目の妥当性チェックを行います。
        /// </summary>
        /// <returns>妥当性に問題がある可能性のあるメッセージを返します。</returns>
        private string ValidateMgrId()
        {
            string retVal = string.Empty;
            // Same structure as ValidateId: 0 skips the single check, a single failure returns at
            // once, and then the list is searched for its first failing element.
            if (this.MgrId != 0)
            {
                try
                {
                    BEBu.ValidateId(this.MgrId, true, null);
                }
                catch (TormetoBEException be)
                {
                    retVal = MessageTool.CreateConditionErrorMessageSingle(be);
                    return retVal;
                }
            }

            if (this.MgrIdCollection == null)
                return string.Empty;

            int index = this.MgrIdCollection.FindIndex(
                delegate(int id)
                {
                    try
                    {
                        BEBu.ValidateId(id, true, null);
                    }
                    catch (TormetoBEException be)
                    {
                        retVal = MessageTool.CreateConditionErrorMessageIndividual(be);
                        return true;
                    }
                    return false;
                });
            if (index != -1)
                return retVal;

            return string.Empty;
        }

        /// <summary>
        /// コード項目の妥当性チェックを行います。
        /// </summary>
        /// <returns>妥当性に問題がある可能性のあるメッセージを返します。</returns>
        private string ValidateCode()
        {
            string retVal = string.Empty;
            // Null and empty both mean no single code, since the getter already turns null into
            // empty.
            if (!string.IsNullOrEmpty(this.Code))
            {
                try
                {
                    // The untrimmed value is checked, so "A01 " fails CheckCode's trailing-space
                    // rule here even though BEBu's setter would have trimmed it.
                    BEBu.ValidateCode(this.Code, true, null);
                }
                catch (TormetoBEException be)
                {
                    retVal = MessageTool.CreateConditionErrorMessageSingle(be);
                    return retVal;
                }
            }

            if (this.CodeCollection == null)
                return string.Empty;

            int index = this.CodeCollection.FindIndex(
                delegate(string code)
                {
                    try
                    {
                        // List elements are checked even when empty, so an empty entry fails
                        // CheckEmpty. The single value, by contrast, is skipped when empty.
                        BEBu.ValidateCode(code, true, null);
                    }
                    catch (TormetoBEException be)
                    {
                        retVal = MessageTool.CreateConditionErrorMessageIndividual(be);
                        return true;
                    }
                    return false;
                });
            if (index != -1)
                return retVal;

            return string.Empty;
        }

        /// <summary>
        /// 拡張コード項目の妥当性チェックを行います。
        /// </summary>
        /// <returns>妥当性に問題がある可能性のあるメッセージを返します。</returns>
        private string ValidateExtendedCode()
        {
            string retVal = string.Empty;
            // Skipped when empty. List elements get no such skip, but BEBu.ValidateExtendedCode
            // itself accepts an empty string.
            if (!string.IsNullOrEmpty(this.ExtendedCode))
            {
                try
                {
                    BEBu.ValidateExtendedCode(this.ExtendedCode, true, null);
                }
                catch (TormetoBEException be)
                {
                    retVal = MessageTool.CreateConditionErrorMessageSingle(be);
                    return retVal;
                }
            }

            if (this.ExtendedCodeCollection == null)
                return string.Empty;

            int index = this.ExtendedCodeCollection.FindIndex(
                delegate(string extendedCode)
                {
                    try
                    {
                        BEBu.ValidateExtendedCode(extendedCode, true, null);
                    }
                    catch (TormetoBEException be)
                    {
                        retVal = MessageTool.CreateConditionErrorMessageIndividual(be);
                        return true;
                    }
                    return false;
                });
            if (index != -1)
                return retVal;

            return string.Empty;
        }

        /// <summary>
        /// 事業名項目の妥当性チェックを行います。
        /// </summary>
        /// <returns>妥当性に問題がある可能性のあるメッセージを返します。</returns>
        private string ValidateName()
        {
            string retVal = string.Empty;
            // Skipped when empty, like Code.
            if (!string.IsNullOrEmpty(this.Name))
            {
                try
                {
                    BEBu.ValidateName(this.Name, true, null);
                }
                catch (TormetoBEException be)
                {
                    retVal = MessageTool.CreateConditionErrorMessageSingle(be);
                    return retVal;
                }
            }

            if (this.NameCollection == null)
                return string.Empty;

            int index = this.NameCollection.FindIndex(
                delegate(string name)
                {
                    try
                    {
                        // An empty list entry fails BEBu.ValidateName's emptiness check even
                        // though an empty single Name is skipped.
                        BEBu.ValidateName(name, true, null);
                    }
                    catch (TormetoBEException be)
                    {
                        retVal = MessageTool.CreateConditionErrorMessageIndividual(be);
                        return true;
                    }
                    return false;
                });

            if (index != -1)
                return retVal;

            return string.Empty;
        }

        /// <summary>
        /// 領域区分の妥当性チェックを行います。
        /// </summary>
        /// <returns>妥当性に問題がある可能性のあるメッセージを返します。</returns>
        private string ValidateAreaType()
        {
            string retVal = string.Empty;

            try
            {
                // A default-initialized AreaType is the numeric value 0 and goes through CheckEnum
                // like any other value.
                EntityValidator.CheckEnum(this.AreaType, typeof(AreaType), "領域区分");
            }
            catch (TormetoBEException be)
            {
                // Two line breaks are appended here in place of the MessageTool formatting used by
                // the field checks.
                return (be.Message + Environment.NewLine + Environment.NewLine);
            }

            return string.Empty;
        }

        /// <summary>
        /// 並び替え順項目の妥当性チェックを行います。
        /// </summary>
        /// <returns>妥当性に問題がある可能性のあるメッセージを返します。</returns>
        private string ValidateOrderByType()
        {
            string retVal = string.Empty;

            try
            {
                // OrderBy defaults to Code; Name and Kana share one value, 2.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順");
            }
            catch (TormetoBEException be)
            {
                return (be.Message + Environment.NewLine + Environment.NewLine);
            }

            return string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージを返します。</returns>
        public string GetInvalidMessage()
        {
            // Holds the text from the last Validate call, empty if it passed or has not run.
            return this.m_InvalidMessage;
        }

        #endregion Methods

        #region ICloneable メンバ

        /// <summary>指定された値を別のインスタンスに格納する。</summary>
        public void CopyTo(BEBuCondition obj)
        {
            // Copying is done entirely by the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のインスタンスの新しいインスタンスとして生成するメソッドです。
        /// </summary>
        /// <returns>BEBuCondition を返します。</returns>
        public new BEBuCondition Clone()
        {
            // The cast throws InvalidCastException if the base returns a different type.
            return (BEBuCondition)base.Clone();
        }

        #endregion ICloneable メンバ

        /// <summary>
        /// 事業マスターの並び替え順を表すタイプの列挙です。
        /// </summary>
        public enum OrderByType
        {
            /// <summary>並び替えない</summary>
            None = 0,
            /// <summary>コードで並び替える。</summary>
            Code = 1,
            /// <summary>カナ項目で並び替える。</summary>
            Kana = 2,
            /// <summary>
            /// Name is an alias of Kana with the same value 2. Choosing Name therefore sorts
            /// exactly as Kana does, and the two cannot be told apart once stored in OrderBy.
            /// </summary>
            Name = Kana,
        }
    }
}

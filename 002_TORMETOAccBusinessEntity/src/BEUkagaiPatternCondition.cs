/*
 * Holds search criteria for BEUkagaiPattern records. There are seven criteria (Id, Code, Name,
 * Kana, DesignHeaderId, MgrId and GroupName), and each has a single value, a list of values and a
 * WhereQueryOperator; sort and cache options sit alongside them. Assigning a single value or a
 * list fills in that criterion's operator (Equal or In) only while the operator is still None, so
 * the first assignment decides it unless the caller sets the operator directly. Validate runs one
 * private check per criterion in a fixed order, each reusing the matching static BEUkagaiPattern
 * validator, and joins their messages. GetInvalidMessage then returns the text stored by the
 * latest Validate call.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 受入パターン抽出条件オブジェクトです
    /// </summary>
    [Serializable]
    public class BEUkagaiPatternCondition : BusinessEntityBase, IConditionaDataArea, IConditionAreaType
    {
        #region Property
        /// <summary>
        /// Zero doubles as "not set": ValidateId skips the single-value check when Id is 0. The Id
        /// setter still switches the operator to Equal even when 0 is assigned.
        /// </summary>
        private int m_Id = 0;
        /// <summary>
        /// Every operator field starts as None so that the first assignment to the value or its
        /// list can choose Equal or In. Once chosen, it changes only when the operator property is
        /// assigned directly.
        /// </summary>
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;

        /// <summary>
        /// A null here reads back as string.Empty through Code, so validation and callers cannot
        /// tell null from empty. Name, Kana and GroupName follow the same rule.
        /// </summary>
        private string m_Code = null;
        private WhereQueryOperator m_CodeOperator = WhereQueryOperator.None;

        private string m_Name = null;
        private WhereQueryOperator m_NameOperator = WhereQueryOperator.None;

        private string m_Kana = null;
        private WhereQueryOperator m_KanaOperator = WhereQueryOperator.None;

        private int m_DesignHeaderId = 0;
        private WhereQueryOperator m_DesignHeaderIdOperator = WhereQueryOperator.None;

        private int m_MgrId = 0;
        private WhereQueryOperator m_MgrIdOperator = WhereQueryOperator.None;

        private string m_GroupName = null;
        private WhereQueryOperator m_GroupNameOperator = WhereQueryOperator.None;

        /// <summary>
        /// The lists start empty, not null. Each collection setter stores the caller's list
        /// reference itself, so later edits the caller makes to that list change these criteria
        /// too.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        private List<string> m_CodeCollection = new List<string>();
        private List<string> m_NameCollection = new List<string>();
        private List<string> m_KanaCollection = new List<string>();
        private List<int> m_DesignHeaderIdCollection = new List<int>();
        private List<int> m_MgrIdCollection = new List<int>();
        private List<string> m_GroupNameCollection = new List<string>();

        /// <summary>
        /// Sorting defaults to Code with OrderByDirection true, which the property comment
        /// describes as ascending.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Code;
        private bool m_OrderByDirection = true;

        /// <summary>
        /// Cache lookup stays off unless a caller sets ByCache.
        /// </summary>
        private bool m_ByCache = false;
        #endregion

        #region Validate
        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        private string ValidateId()
        {
            // The same delegate checks the single Id and is handed to
            // ConditionValidator.ValidateCollection for IdCollection, so a lone value and a list
            // entry are judged by one rule.
            Action<int> validator = delegate(int id)
            {
                // throwOnError: true asks the entity validator for its search-criteria rules rather
                // than its rules for saving a record.
                BEUkagaiPattern.ValidateId(id, throwOnError: true);
            };

            // An Id of 0 means no single Id was given, so in that case only the list is checked.
            if (0 != this.Id)
            {
                try
                {
                    validator(this.Id);
                }
                catch (TormetoBEException ex)
                {
                    // Returns at once with a message for the single value. A bad single Id
                    // therefore hides any errors in IdCollection until it is corrected.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // This runs only when the single value is unset or passes. Collection errors come from
            // the same per-value rule, applied with throwOnError: true.
            return ConditionValidator.ValidateCollection<int>(this.IdCollection, validator);
        }

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        private string ValidateCode()
        {
            // Same shape as ValidateId, but here "unset" means empty text. Because the Code getter
            // already maps null to string.Empty, IsNullOrEmpty only ever sees the empty case.
            Action<string> validator = delegate(string code)
            {
                BEUkagaiPattern.ValidateCode(code, throwOnError: true);
            };

            if (!string.IsNullOrEmpty(this.Code))
            {
                try
                {
                    validator(this.Code);
                }
                catch (TormetoBEException ex)
                {
                    // Only TormetoBEException is turned into a message. Any other exception thrown
                    // by the validator leaves Validate and reaches its caller.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return ConditionValidator.ValidateCollection<string>(this.CodeCollection, validator);
        }

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        private string ValidateName()
        {
            // Follows the Code pattern: an empty Name skips straight to checking NameCollection
            // with the same rule.
            Action<string> validator = delegate(string name)
            {
                BEUkagaiPattern.ValidateName(name, throwOnError: true);
            };

            if (!string.IsNullOrEmpty(this.Name))
            {
                try
                {
                    validator(this.Name);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return ConditionValidator.ValidateCollection<string>(this.NameCollection, validator);
        }

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        private string ValidateKana()
        {
            // Follows the same pattern for Kana: a bad single Kana returns early and
            // KanaCollection is not examined.
            Action<string> validator = delegate(string kana)
            {
                BEUkagaiPattern.ValidateKana(kana, throwOnError: true);
            };

            if (!string.IsNullOrEmpty(this.Kana))
            {
                try
                {
                    validator(this.Kana);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return ConditionValidator.ValidateCollection<string>(this.KanaCollection, validator);
        }

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        private string ValidateDesignHeaderId()
        {
            // As with Id, a DesignHeaderId of 0 counts as absent, so a zero key is never passed to
            // the entity validator as a single value.
            Action<int> validator = delegate(int designHeaderId)
            {
                BEUkagaiPattern.ValidateDesignHeaderId(designHeaderId, throwOnError: true);
            };

            if (0 != this.DesignHeaderId)
            {
                try
                {
                    validator(this.DesignHeaderId);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return ConditionValidator.ValidateCollection<int>(this.DesignHeaderIdCollection, validator);
        }

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        private string ValidateMgrId()
        {
            // A MgrId of 0 is treated as not given; only a nonzero value reaches
            // BEUkagaiPattern.ValidateMgrId directly.
            Action<int> validator = delegate(int mgrId)
            {
                BEUkagaiPattern.ValidateMgrId(mgrId, throwOnError: true);
            };

            if (0 != this.MgrId)
            {
                try
                {
                    validator(this.MgrId);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return ConditionValidator.ValidateCollection<int>(this.MgrIdCollection, validator);
        }

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        private string ValidateGroupName()
        {
            // An empty GroupName falls through to the list check; a failing single value ends this
            // method before the list is looked at.
            Action<string> validator = delegate(string groupName)
            {
                BEUkagaiPattern.ValidateGroupName(groupName, throwOnError: true);
            };

            if (!string.IsNullOrEmpty(this.GroupName))
            {
                try
                {
                    validator(this.GroupName);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return ConditionValidator.ValidateCollection<string>(this.GroupNameCollection, validator);
        }

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Each private check returns its message text. StringBuilder.Append adds nothing for
            // null or empty text, so a passing check leaves the buffer unchanged.
            System.Text.StringBuilder invalidMessage = new System.Text.StringBuilder();

            // Clearing the stored message first means a passing run erases the message left by an
            // earlier failed run.
            this.m_InvalidMessage = string.Empty;
            // All seven checks run even after one fails, in this fixed order. For example, a bad
            // Code and a bad MgrId give the Code text followed directly by the MgrId text, with no
            // separator added here.
            invalidMessage.Append(this.ValidateId());
            invalidMessage.Append(this.ValidateCode());
            invalidMessage.Append(this.ValidateName());
            invalidMessage.Append(this.ValidateKana());
            invalidMessage.Append(this.ValidateDesignHeaderId());
            invalidMessage.Append(this.ValidateMgrId());
            invalidMessage.Append(this.ValidateGroupName());

            // Any non-empty text counts as failure. The text is both kept for GetInvalidMessage
            // and signalled through the false return.
            if (0 < invalidMessage.Length)
            {
                this.m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region IConditionAreaType プロパティ

        public AreaType AreaType { get; set; }
        #endregion

        #region IConditionaDataArea プロパティ
        public string DataAreaName { get; set; }
        #endregion

        /// <summary>
        /// 並び順が選択できる項目をまとめた列挙体です。
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// None lets a caller ask for no sort column, but the field default is Code, not None.
            /// </summary>
            None,
            Code,
        }

        /// <summary>
        /// Holds the joined text from the most recent Validate call. It stays empty until a
        /// Validate run finds a problem.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BEUkagaiPatternCondition()
        {
        }

        /// <summary>
        /// データとの同期用コンストラクタです。
        /// </summary>
        /// <param name="entityValue">エンティティと同期する方のオブジェクト</param>
        public BEUkagaiPatternCondition(BEUkagaiPattern entityValue)
        {
            // Only the entity's Id is carried over. Going through the Id setter also sets
            // IdOperator to Equal, even when the entity's Id is 0.
            this.Id = entityValue.Id;
        }

        /// <summary>
        /// IDを取得または設定します。
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            // Example: setting Id = 5 on a fresh object gives Equal. Setting IdCollection
            // afterwards keeps Equal because the operator is no longer None, so a caller who wants
            // In must set IdOperator directly.
            set
            {
                this.m_Id = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// IDを取得または設定します。
        /// </summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            // Assigning any list, even an empty one, turns a None operator into In. Set the list
            // first and Id later, and the operator remains In.
            set
            {
                m_IdCollection = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// IDの演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            // Assigning here overrides whatever the value setters chose. Setting it back to None
            // lets the next value or list assignment choose again.
            get
            {
                return this.m_IdOperator;
            }
            set
            {
                this.m_IdOperator = value;
            }
        }

        /// <summary>
        /// 受入パターンコードを取得または設定します。
        /// </summary>
        public string Code
        {
            // Null is reported as string.Empty, so callers never receive null from this getter.
            get { return (m_Code == null ? string.Empty : m_Code); }
            set
            {
                // Assigning null still turns a None operator into Equal, even though the getter
                // then reports an empty code.
                this.m_Code = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_CodeOperator == WhereQueryOperator.None)
                {
                    this.m_CodeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 受入パターンコードを取得または設定します。
        /// </summary>
        public List<string> CodeCollection
        {
            get { return m_CodeCollection; }
            set
            {
                // Storing the list turns a None CodeOperator into In, the same way IdCollection
                // does.
                m_CodeCollection = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_CodeOperator == WhereQueryOperator.None)
                {
                    this.m_CodeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 受入パターンコードの演算子を取得または設定します。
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

        /// <summary>
        /// 受入パターン名称を取得または設定します。
        /// </summary>
        public string Name
        {
            get { return (m_Name == null ? string.Empty : m_Name); }
            set
            {
                // Same first-assignment rule as Code: whichever of Name or NameCollection is set
                // first decides a None operator.
                this.m_Name = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 受入パターン名称を取得または設定します。
        /// </summary>
        public List<string> NameCollection
        {
            get { return m_NameCollection; }
            set
            {
                m_NameCollection = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 受入パターン名称の演算子を取得または設定します。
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

        /// <summary>
        /// 受入パターンカナを取得または設定します。
        /// </summary>
        public string Kana
        {
            get { return (m_Kana == null ? string.Empty : m_Kana); }
            set
            {
                // Kana follows the same rule: Equal when the single value is set first, In when
                // the list is.
                this.m_Kana = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_KanaOperator == WhereQueryOperator.None)
                {
                    this.m_KanaOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 受入パターンカナを取得または設定します。
        /// </summary>
        public List<string> KanaCollection
        {
            get { return m_KanaCollection; }
            set
            {
                m_KanaCollection = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_KanaOperator == WhereQueryOperator.None)
                {
                    this.m_KanaOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 受入パターンカナの演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator KanaOperator
        {
            get
            {
                return this.m_KanaOperator;
            }
            set
            {
                this.m_KanaOperator = value;
            }
        }

        /// <summary>
        /// 外部キー(デザイン)を取得または設定します。
        /// </summary>
        public int DesignHeaderId
        {
            get { return this.m_DesignHeaderId; }
            set
            {
                // Zero is accepted and stored like any other key. It still sets Equal, although
                // ValidateDesignHeaderId treats zero as absent.
                this.m_DesignHeaderId = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_DesignHeaderIdOperator == WhereQueryOperator.None)
                {
                    this.m_DesignHeaderIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 外部キー(デザイン)を取得または設定します。
        /// </summary>
        public List<int> DesignHeaderIdCollection
        {
            get { return m_DesignHeaderIdCollection; }
            set
            {
                m_DesignHeaderIdCollection = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_DesignHeaderIdOperator == WhereQueryOperator.None)
                {
                    this.m_DesignHeaderIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 外部キー(デザイン)の演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator DesignHeaderIdOperator
        {
            get
            {
                return this.m_DesignHeaderIdOperator;
            }
            set
            {
                this.m_DesignHeaderIdOperator = value;
            }
        }

        /// <summary>
        /// 外部キー(管理情報)を取得または設定します。
        /// </summary>
        public int MgrId
        {
            get { return this.m_MgrId; }
            set
            {
                // As with DesignHeaderId, assigning 0 fixes the operator to Equal while validation
                // treats the value as unset.
                this.m_MgrId = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 外部キー(管理情報)を取得または設定します。
        /// </summary>
        public List<int> MgrIdCollection
        {
            get { return m_MgrIdCollection; }
            set
            {
                m_MgrIdCollection = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 外部キー(管理情報)の演算子を取得または設定します。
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

        /// <summary>
        /// カテゴリ名称を取得または設定します。
        /// </summary>
        public string GroupName
        {
            // Null reads back as string.Empty, matching Code, Name and Kana.
            get { return (m_GroupName == null ? string.Empty : m_GroupName); }
            set
            {
                // Setting GroupName before GroupNameCollection leaves the operator at Equal;
                // setting the list first leaves it at In.
                this.m_GroupName = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_GroupNameOperator == WhereQueryOperator.None)
                {
                    this.m_GroupNameOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// カテゴリ名称を取得または設定します。
        /// </summary>
        public List<string> GroupNameCollection
        {
            get { return m_GroupNameCollection; }
            set
            {
                m_GroupNameCollection = value;

                // Operatorが未設定だった場合のみOperatorを置き換える
                if (this.m_GroupNameOperator == WhereQueryOperator.None)
                {
                    this.m_GroupNameOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// カテゴリ名称の演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator GroupNameOperator
        {
            get
            {
                return this.m_GroupNameOperator;
            }
            set
            {
                this.m_GroupNameOperator = value;
            }
        }

        /// <summary>
        /// 取得または設定する並び順の項目名を取得または設定します。
        /// <para>プロパティには、<see cref="OrderByType"/>に定義されている値のみ設定できます。</para>
        /// </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            // Stored as given, with no check in this class.
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// 並び順を昇順で取得または設定
        /// </summary>
        public bool OrderByDirection
        {
            // True means ascending per the property comment, so false asks for the opposite order
            // of the OrderBy column.
            get { return m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }

        /// <summary>
        /// キャッシュの参照を有効にするか取得または設定を行います
        /// </summary>
        public bool ByCache
        {
            get { return this.m_ByCache; }
            // Only stored here. This class does not read it.
            set { this.m_ByCache = value; }
        }

        /// <summary>
        /// 入力値検証のエラーメッセージを取得する
        /// </summary>
        /// <returns>エラーメッセージ、エラーがない場合は空文字列</returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the last Validate call. Before any call, or after a passing
            // one, it is string.Empty.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// プロパティの値を渡されたオブジェクトにコピーします。
        /// </summary>
        /// <param name="obj">値をコピーするオブジェクト</param>
        public void CopyTo(BEUkagaiPatternCondition obj)
        {
            // Passes straight to BusinessEntityBase.CopyTo; this overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 条件クラスのインスタンスを複製します
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEUkagaiPatternCondition Clone()
        {
            // The new modifier hides the base Clone so callers get this type without casting; the
            // base result is cast to it here.
            return (BEUkagaiPatternCondition)base.Clone();
        }
    }
}

/*
 * Builds and checks the query condition for journal error messages, defines one line-item entity
 * of debit and credit account ids, and adds a few lock and result-list holders. In the condition
 * class each criterion has a value field, a list field and an operator field. A value or list
 * setter moves its operator off NONE to EQUAL or IN, so the order of assignments decides the
 * operator. Both entity classes keep the same call order: Validate runs the per-field static
 * checks, stores the combined failure text in m_InvalidMessage and returns false, and
 * GetInvalidMessage then reads that text back. The lock classes are plain serializable holders,
 * and each result-list class fixes the item type of one generic wrapper.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伝票エラーメッセージ条件ビジネスエンティティ
    /// <summary>
    [Serializable]
    public class BEJournalErrorMessageCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>伝票エラーメッセージIdフィールド</summary>        
        private int m_Id;
        /// <summary>伝票エラーメッセージId論理演算子フィールド</summary>        
        private WhereQueryOperator m_IdOperator;
        
        /// <summary>伝票エラーメッセージコードフィールド</summary>        
        private string m_Code;
        /// <summary>伝票エラーメッセージコード論理演算子フィールド</summary>        
        private WhereQueryOperator m_CodeOperator;
        
        /// <summary>伝票エラーメッセージ名称フィールド</summary>        
        private string m_Name;
        /// <summary>伝票エラーメッセージ名称論理演算子フィールド</summary>        
        private WhereQueryOperator m_NameOperator;

        /// <summary>伝票エラーメッセージ使用区分フィールド</summary>        
        private bool m_UseMode;
        /// <summary>伝票エラーメッセージ使用区分論理演算子フィールド</summary>        
        private WhereQueryOperator m_UseModeOperator;

        /// <summary>キャッシュで検索するかどうかを指定するフィールド</summary>
        private System.Boolean m_ByCache;

        #region IDに関する項目
        /// <summary>伝票エラーメッセージIDコレクションフィールド</summary>        
        private List<int> m_IdCollection = new List<int>();
        #endregion

        #region コードに関する項目
        /// <summary>伝票エラーメッセージコードコレクションフィールド</summary>        
        private List<string> m_CodeCollection = new List<string>();
        #endregion

        #region 名称に関する項目
        /// <summary>伝票エラーメッセージ名称コレクションフィールド</summary>        
        private List<string> m_NameCollection = new List<string>();
        #endregion

        #region 使用区分に関する項目
        /// <summary>伝票エラーメッセージ使用区分コレクションフィールド</summary>        
        private List<bool> m_UseModeCollection = new List<bool>();
        #endregion

        #region 並び順
        /// <summary>並び順フィールド</summary>
        private BEJournalErrorMessageCondition.OrderByType m_OrderBy = OrderByType.Code;
        /// <summary>並び順方向フィールド</summary>
        private System.Boolean m_OrderByDirection = true;
        #endregion
        
        #region 属性の定義
        /// <summary>
        /// 伝票エラーメッセージの並び順を表現する列挙型<br/>
        /// 伝票エラーメッセージ表に存在するフィールドの名称を列挙型で表現したもの
        /// <summary>
        public enum OrderByType
        {
            /// <summary> 指定無: '0' </summary>
            None = 0,
            /// <summary> 伝票エラーメッセージコード: '1' </summary>
            Code = 1,        
        }
        #endregion 

        /// <summary>入力エラー内容フィールド</summary>
        private String m_InvalidMessage = String.Empty;


        /// <summary>
        /// 伝票エラーメッセージIdプロパティ
        /// <summary>
        public Int32 Id
        {
            get
            {
                // Id 0 is the value of an unset condition; ValidateId skips the single-id check in
                // that case.
                return m_Id;
            }
            set
            {
                // The value is stored before the operator is looked at, so a failing operator
                // check never blocks the assignment itself.
                m_Id = value;

                // Only a still-NONE operator is replaced. If IdOperator was set explicitly first,
                // it survives this setter, but setting IdOperator after Id overwrites the EQUAL
                // chosen here. Example: set Id = 5, then IdCollection = {1,2}: the operator stays
                // EQUAL, because it was no longer NONE when the collection setter ran.
                if (m_IdOperator == WhereQueryOperator.NONE)
                {
                    //以前の値が未設定であれば、EQUALを設定
                    m_IdOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>
        /// 伝票エラーメッセージIdコレクションプロパティ
        /// <summary>
        public List<int> IdCollection
        {
            get
            {
                // Returns the live list and not a copy. Adding items through this getter, as in
                // IdCollection.Add(3), never runs the setter, so IdOperator stays where it was,
                // possibly NONE.
                return m_IdCollection;
            }
            set
            {
                // Null is accepted here. ValidateId checks the collection for null before walking
                // it for that reason.
                m_IdCollection = value;

                // The list counterpart of the Id setter: IN is chosen only while the operator is
                // still NONE, so whichever of Id or IdCollection is assigned first fixes the
                // operator.
                if (m_IdOperator == WhereQueryOperator.NONE)
                {
                    //以前の値が未設定であれば、INを設定
                    m_IdOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>
        /// 伝票エラーメッセージId論理演算子
        /// <summary>
        public WhereQueryOperator IdOperator
        {
            get
            {
                return m_IdOperator;
            }
            set
            {
                // Stored without any check against which of Id or IdCollection holds data. Keeping
                // operator and filled field consistent is the caller's task.
                m_IdOperator = value;
            }
        }

        /// <summary>
        /// 伝票エラーメッセージコードプロパティ
        /// <summary>
        public String Code
        {
            get
            {
                // Callers never see null. Both a null code and "" read back as String.Empty, so
                // ValidateCode treats them the same and skips the single-code check.
                if (m_Code != null) 
                {
                    return m_Code;
                }
                else
                {
                    return String.Empty;
                }
            }
            set
            {
                // Assigning null still counts as a first assignment and switches a NONE operator
                // to EQUAL, even though the getter then reports an empty code.
                m_Code = value;

                if (m_CodeOperator == WhereQueryOperator.NONE)
                {
                    //以前の値が未設定であれば、EQUALを設定
                    m_CodeOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>
        /// 伝票エラーメッセージコードコレクションプロパティ
        /// <summary>
        public List<string> CodeCollection
        {
            get
            {
                // Live list, as with IdCollection: items added through the getter leave
                // CodeOperator unchanged.
                return m_CodeCollection;
            }
            set
            {
                m_CodeCollection = value;

                // Same precedence rule as the Id pair: the first of Code or CodeCollection to be
                // assigned fixes the operator, EQUAL or IN.
                if (m_CodeOperator == WhereQueryOperator.NONE)
                {
                    //以前の値が未設定であれば、INを設定
                    m_CodeOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>
        /// 伝票エラーメッセージコード論理演算子
        /// <summary>
        public WhereQueryOperator CodeOperator
        {
            get
            {
                return m_CodeOperator;
            }
            set
            {
                m_CodeOperator = value;
            }
        }

        /// <summary>
        /// 伝票エラーメッセージ名称プロパティ
        /// <summary>
        public String Name
        {
            get
            {
                // As with Code, null is turned into String.Empty, so an unset name and an empty
                // name both skip validation.
                if (m_Name != null)
                {
                    return m_Name;
                }
                else
                {
                    return String.Empty;
                }
            }
            set
            {
                // Null or empty names are stored as given; only the operator switch depends on the
                // current operator state.
                m_Name = value;

                if (m_NameOperator == WhereQueryOperator.NONE)
                {
                    //以前の値が未設定であれば、EQUALを設定
                    m_NameOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>
        /// 伝票エラーメッセージ名称コレクションプロパティ
        /// <summary>
        public List<string> NameCollection
        {
            get
            {
                // Returns the live list; adding through it does not set NameOperator.
                return m_NameCollection;
            }
            set
            {
                m_NameCollection = value;

                // The first assignment of Name or NameCollection wins: a NONE operator becomes IN
                // here and EQUAL in the Name setter.
                if (m_NameOperator == WhereQueryOperator.NONE)
                {
                    //以前の値が未設定であれば、INを設定
                    m_NameOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>
        /// 伝票エラーメッセージ名称論理演算子
        /// <summary>
        public WhereQueryOperator NameOperator
        {
            get
            {
                return m_NameOperator;
            }
            set
            {
                m_NameOperator = value;
            }
        }


        /// <summary>
        /// 伝票エラーメッセージ使用区分
        /// <summary>
        public Boolean UseMode
        {
            get
            {
                // A bool always has a value, so false here cannot be told apart from "not given".
                // UseModeOperator is the only sign of whether this criterion was set.
                return m_UseMode;
            }
            set
            {
                // Setting UseMode = false still moves a NONE operator to EQUAL, so this assignment
                // enables a filter on false.
                m_UseMode = value;

                if (m_UseModeOperator == WhereQueryOperator.NONE)
                {
                    //以前の値が未設定であれば、EQUALを設定
                    m_UseModeOperator = WhereQueryOperator.EQUAL;
                }
            }
        }

        /// <summary>
        /// 伝票エラーメッセージ使用区分コレクションプロパティ
        /// <summary>
        public List<bool> UseModeCollection
        {
            get
            {
                return m_UseModeCollection;
            }
            set
            {
                // Like the other collections, a null list is stored as given. Validate never walks
                // this list, so a null here does not fail there.
                m_UseModeCollection = value;

                // IN is used only if neither UseMode nor an earlier collection assignment has
                // already changed the operator.
                if (m_UseModeOperator == WhereQueryOperator.NONE)
                {
                    //以前の値が未設定であれば、INを設定
                    m_UseModeOperator = WhereQueryOperator.IN;
                }
            }
        }

        /// <summary>
        /// 伝票エラーメッセージ使用区分論理演算子
        /// <summary>
        public WhereQueryOperator UseModeOperator
        {
            get
            {
                return m_UseModeOperator;
            }
            set
            {
                m_UseModeOperator = value;
            }
        }


        /// <summary>
        /// 並び順プロパティ
        /// <summary>
        public BEJournalErrorMessageCondition.OrderByType OrderBy
        {
            get
            {
                // Starts as OrderByType.Code from the field initializer. Validate rejects any
                // value that EntityValidator.CheckEnum does not accept for this enum.
                return m_OrderBy;
            }
            set
            {
                m_OrderBy = value;
            }
        }

        /// <summary>
        /// 並び順方向プロパティ
        /// <summary>
        public Boolean OrderByDirection
        {
            get
            {
                // Starts as true from the field initializer. No code here reads this flag, so what
                // true means is up to the query code that consumes the condition.
                return m_OrderByDirection;
            }
            set
            {
                m_OrderByDirection = value;
            }
        }

        /// <summary>キャッシュで検索するかどうかを指定するプロパティ</summary>
        public Boolean ByCache
        {
            get
            {
                // Defaults to false. The flag is only carried here and is not checked by Validate.
                return m_ByCache;
            }
            set
            {
                m_ByCache = value;
            }
        }

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// <summary>
        public BEJournalErrorMessageCondition()
        {
           
        }

        /// <summary>
        /// エンティティ指定のコンストラクタ
        /// <summary>
        public BEJournalErrorMessageCondition( BEJournalErrorMessage entityValue )
        {
            // Only the id is taken from the entity. Going through the property also switches a
            // NONE IdOperator to EQUAL, so the new condition matches exactly that record. A null
            // argument throws NullReferenceException here.
            Id = entityValue.Id;
        }

        #endregion
        #region IValidatableEntity メンバー

        /// <summary>
        /// データ妥当性検証メソッド
        /// </summary>
        public bool Validate()
        {
            // Collects the text of every failing check. Its length alone decides the return value.
            StringBuilder errorMessage = new StringBuilder();

            // 無効な入力がないかどうかをチェック
            // 無効な入力がない場合はクリアする。
            m_InvalidMessage = String.Empty;

            // Each helper returns String.Empty when it finds nothing, so appending all four is
            // harmless when all pass. The order here is also the order of the messages in the
            // combined text.
            errorMessage.Append(ValidateId());
            errorMessage.Append(ValidateCode());
            errorMessage.Append(ValidateName());
            // The order check runs even when earlier checks failed, so one call can report an id,
            // code, name and order problem together.
            errorMessage.Append(ValidateOrderByType());


            // エラーメッセージが設定されていた場合はプロパティにエラー内容を設定する
            if (0 < errorMessage.Length)
            {
                // The message is kept on the instance until the next Validate call. That call
                // first resets it to empty, so the text never carries over from an earlier
                // failure.
                m_InvalidMessage = errorMessage.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns at most one message. A failing single Id returns at once, and the collection is
        /// then not inspected at all.
        /// </summary>
        private string ValidateId()
        {
            String stMessage = String.Empty;

            // 0 means no single id was given, so the check is skipped rather than failing on the
            // default value.
            if (this.Id != 0)
            {
                // 条件のIdに対して、入力チェックを実施
                try
                {
                    // With throwOnError true, any failure reaches this method only as a
                    // TormetoBEException. The Boolean result is ignored.
                    BEJournalErrorMessage.ValidateId(
                            this.Id,
                            true,
                            null);
                }
                catch (TormetoBEException ex)
                {
                    // Single-value failures use the "single" message form; failures inside the
                    // collection below use the "individual" form.
                    stMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return stMessage;
                }

            }

            // The null check is needed because the setter accepts a null list. An empty list
            // passes, since FindIndex returns -1.
            if (this.IdCollection != null)
            {
                // 条件のIdコレクションに対して、入力チェックを実施
                if (this.IdCollection.FindIndex(delegate(int id)
                {
                    // This delegate is a predicate for FindIndex: true marks the first failing
                    // element and stops the scan. Example: for three ids where the second fails,
                    // FindIndex returns 1 and the third id is never checked.
                    try
                    {
                        BEJournalErrorMessage.ValidateId(
                            id,
                            true,
                            null);
                    }
                    catch (TormetoBEException ex)
                    {
                        // stMessage is captured by the closure. Assigning it here is how the error
                        // text leaves the predicate.
                        stMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }

                    return false;
                }) != -1)
                {
                    // Reached only when some element failed, so stMessage holds that element's
                    // message.
                    return  stMessage;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same shape as ValidateId, with an empty or null Code as the skip condition instead of 0.
        /// </summary>
        private string ValidateCode()
        {
            String stMessage = String.Empty;

            // Goes through the getter, which already maps null to "", so one IsNullOrEmpty test
            // covers both unset cases.
            if (String.IsNullOrEmpty(this.Code) == false)
            {
                // 条件のコードに対して、入力チェック（空文字禁止）を実施
                try
                {
                    BEJournalErrorMessage.ValidateCode(
                            this.Code,
                            true,
                            null);
                }
                catch (TormetoBEException ex)
                {                    
                    stMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return stMessage;
                }

            }

            if (this.CodeCollection != null)
            {
                // 条件のコードコレクションに対して、入力チェック（空文字禁止）を実施
                if (this.CodeCollection.FindIndex(delegate(string code)
                {
                    try
                    {
                        // Unlike the single code, collection items are not pre-filtered for empty.
                        // A "" or null entry goes to ValidateCode and is rejected there if that
                        // check requires a value.
                        BEJournalErrorMessage.ValidateCode(
                            code,
                            true,
                            null);
                    }
                    catch (TormetoBEException ex)
                    {
                        stMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }

                    return false;
                }) != -1)
                {
                    // Only the first failing code's message is returned; later bad entries are
                    // reported only after that one is corrected.
                    return  stMessage;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Mirrors ValidateCode for the name criterion, with the same skip on empty and
        /// stop-at-first-failure on the list.
        /// </summary>
        private string ValidateName()
        {
            String stMessage = String.Empty;

            if (String.IsNullOrEmpty(this.Name) == false)
            {
                // 条件の名称に対して、入力チェック（空文字禁止）を実施
                try
                {
                    BEJournalErrorMessage.ValidateName(
                            this.Name,
                            true,
                            null);
                }
                catch (TormetoBEException ex)
                {
                    stMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return stMessage;
                }

            }

            if (this.NameCollection != null)
            {
                // 条件の名称コレクションに対して、入力チェック（空文字禁止）を実施
                if (this.NameCollection.FindIndex(delegate(string name)
                {
                    try
                    {
                        // Every list entry is checked with the same static rule used for full
                        // BEJournalErrorMessage entities, so a condition cannot hold a name the
                        // entity would refuse.
                        BEJournalErrorMessage.ValidateName(
                            name,
                            true,
                            null);
                    }
                    catch (TormetoBEException ex)
                    {
                        stMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);                        
                        return true;
                    }

                    return false;
                }) != -1)
                {
                    return  stMessage;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike the other helpers, this one builds its text from the exception message directly
        /// instead of using MessageTool.
        /// </summary>
        private string ValidateOrderByType()
        {
            String stMessage = String.Empty;
            // The caption "並び替え順" is passed so that the produced message names the sort-order
            // item.
            try
            {
                // 列挙値チェック
                EntityValidator.CheckEnum(
                        this.OrderBy,
                        typeof(BEJournalErrorMessageCondition.OrderByType),
                        "並び替え順",
                        null);
            }
            catch (TormetoBEException ex)
            {
                // The message is followed by two line breaks, so when several helpers' texts are
                // joined, this one is set off by a blank line.
                stMessage = ex.Message + System.Environment.NewLine + System.Environment.NewLine;
                return stMessage;
            }
            return string.Empty;
        }

        /// <summary>
        /// 無効メッセージ取得メソッド
        /// </summary>
        /// <returns>項目の値が不正である旨のメッセージ</returns>
        public String GetInvalidMessage()
        {
            // Returns the text stored by the last Validate call. Before any call, and after a
            // passing call, this is String.Empty.
            return m_InvalidMessage;
        }

        #endregion
        #region クローン/コピー

        /// <summary>
	    /// コピー先のBusinessEntityにインスタンスをコピーする
	    /// </summary>
	    /// <param name="obj">コピー先のBusinessEntity</param>
        public void CopyTo( BEJournalErrorMessageCondition obj)
        {
            // 自クラスのメンバをコピー先にコピー
            base.CopyTo( ( object )obj);
        }

        /// <summary>
	    /// インスタンスを複製する
	    /// </summary>
	    /// <returns>複製されたBusinessEntity</returns>
        new public BEJournalErrorMessageCondition Clone()
        {
            // 自クラスのMemberwiseCloneメソッドを実行
            // MemberwiseClone内部で、メンバをMemberwiseCopyしている
            return ( BEJournalErrorMessageCondition )base.Clone();
        }

        #endregion

    }

    #region Masterに相当するクラスの定義
  
    /// <summary>
    /// 伝票エラーメッセージ内容ビジネスエンティティ
    /// <summary>
    [Serializable]
    public class BEJournalErrorMessageEntry : BusinessEntityBase , IDrCrKmkAndHojo, IDrCrKmk, ICloneable, IBusinessEntityBase,IMasterEntity
    {

        #region 定数定義

        /// <summary>
        /// マスタ名
        /// <summary>
        public const String MasterName = "伝票エラーメッセージ内容";

        /// <summary>
        /// マスタ名称（表示用）
        /// <summary>
        public string DisplayEntity
        {
            // Always yields exactly MasterName. The builder only appends that one constant, so the
            // result does not depend on the instance.
            get 
            {
                StringBuilder sb = new StringBuilder();
                sb.Append( BEJournalErrorMessageEntry.MasterName ) ;
                return sb.ToString();
            }
        }

        /// <summary>
        /// ＤＢ物理名
        /// <summary>
        public const String PhysicalTableName = "JournalErrorMessageEntry";
        #endregion

        #region フィールド定義

        /// <summary>
        /// 入力エラー内容
        /// <summary>
        private String m_InvalidMessage = String.Empty;
        #endregion
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// <summary>
        public BEJournalErrorMessageEntry()
        {

        }

        #endregion
        #region フィールドの定義
        
        #region 伝票エラーメッセージID

        /// <summary>伝票エラーメッセージIDの日本語名</summary>
        public const String JournalErrorMessageIdCaption = "伝票エラーメッセージID";
        
        /// <summary>伝票エラーメッセージIDフィールド</summary>
        private Int32 m_JournalErrorMessageId;

        #endregion
        
        #region 行番号

        /// <summary>行番号の日本語名</summary>
        public const String LineNumberCaption = "行番号";
        
        /// <summary>行番号フィールド</summary>
        private Int32 m_LineNumber;

        #endregion
        
        #region 借方主科目ID(内容)

        /// <summary>借方主科目ID(内容)の日本語名</summary>
        public const String DrKmkIdCaption = "借方主科目ID(内容)";
        
        /// <summary>借方主科目ID(内容)フィールド</summary>
        private Int32 m_DrKmkId;

        #endregion
        
        #region 借方補助・中科目ID(内容)

        /// <summary>借方補助・中科目ID(内容)の日本語名</summary>
        public const String DrHojoIdCaption = "借方補助・中科目ID(内容)";
        
        /// <summary>借方補助・中科目ID(内容)フィールド</summary>
        private Int32 m_DrHojoId;

        #endregion
        
        #region 借方小科目ID(内容)

        /// <summary>借方小科目ID(内容)の日本語名</summary>
        public const String DrShoIdCaption = "借方小科目ID(内容)";
        
        /// <summary>借方小科目ID(内容)フィールド</summary>
        private Int32 m_DrShoId;

        #endregion
        
        #region 貸方主科目ID(内容)

        /// <summary>貸方主科目ID(内容)の日本語名</summary>
        public const String CrKmkIdCaption = "貸方主科目ID(内容)";
        
        /// <summary>貸方主科目ID(内容)フィールド</summary>
        private Int32 m_CrKmkId;

        #endregion
        
        #region 貸方補助・中科目ID(内容)

        /// <summary>貸方補助・中科目ID(内容)の日本語名</summary>
        public const String CrHojoIdCaption = "貸方補助・中科目ID(内容)";
        
        /// <summary>貸方補助・中科目ID(内容)フィールド</summary>
        private Int32 m_CrHojoId;

        #endregion
        
        #region 貸方小科目ID(内容)

        /// <summary>貸方小科目ID(内容)の日本語名</summary>
        public const String CrShoIdCaption = "貸方小科目ID(内容)";
        
        /// <summary>貸方小科目ID(内容)フィールド</summary>
        private Int32 m_CrShoId;

        #endregion
       
        #endregion

        #region 入力チェックメソッド

        #region 単一チェック

        #region 伝票エラーメッセージIDのチェック

        /// <summary>
        /// 伝票エラーメッセージIDのチェック(static)
        /// <summary>
        public static Boolean ValidateJournalErrorMessageId( Int32 journalErrorMessageId, Boolean throwOnError, object tag)
        {  
            // Every static check below follows this pattern: the rule runs inside a delegate given
            // to ValidateItemHelper together with throwOnError, and the helper's Boolean is
            // returned.
            return BusinessEntityBase.ValidateItemHelper ( throwOnError, delegate ()
            {
                //Greaterチェック
                EntityValidator.CheckGreater<int>( journalErrorMessageId, 0, BEJournalErrorMessageEntry.JournalErrorMessageIdCaption, tag );        
            });
        }
        #endregion
        #region 借方主科目ID(内容)のチェック

        /// <summary>
        /// 借方主科目ID(内容)のチェック(static)
        /// <summary>
        public static Boolean ValidateDrKmkId( Int32 drKmkId, Boolean throwOnError, object tag)
        {  
            // Same rule as the message id: the debit main-account id is compared with 0 through
            // CheckGreater.
            return BusinessEntityBase.ValidateItemHelper ( throwOnError, delegate ()
            {
                //Greaterチェック
                EntityValidator.CheckGreater<int>( drKmkId, 0, BEJournalErrorMessageEntry.DrKmkIdCaption, tag );        
            });
        }
        #endregion
        #region 借方補助・中科目ID(内容)のチェック

        /// <summary>
        /// 借方補助・中科目ID(内容)のチェック(static)
        /// <summary>
        public static Boolean ValidateDrHojoId(Int32 drHojoId, Boolean throwOnError, object tag)
        {  
            // Same compare-with-0 rule, applied to the debit sub-account id.
            return BusinessEntityBase.ValidateItemHelper ( throwOnError, delegate ()
            {
                //Greaterチェック
                EntityValidator.CheckGreater<int>( drHojoId, 0, BEJournalErrorMessageEntry.DrHojoIdCaption, tag );        
            });
        }
        #endregion
        #region 借方小科目ID(内容)のチェック

        /// <summary>
        /// 借方小科目ID(内容)のチェック(static)
        /// <summary>
        public static Boolean ValidateDrShoId(Int32 drShoId, Boolean throwOnError, object tag)
        {  
            // Same compare-with-0 rule, applied to the debit minor-account id.
            return BusinessEntityBase.ValidateItemHelper ( throwOnError, delegate ()
            {
                //Greaterチェック
                EntityValidator.CheckGreater<int>( drShoId, 0, BEJournalErrorMessageEntry.DrShoIdCaption, tag );        
            });
        }
        #endregion
        #region 貸方主科目ID(内容)のチェック

        /// <summary>
        /// 貸方主科目ID(内容)のチェック(static)
        /// <summary>
        public static Boolean ValidateCrKmkId( Int32 crKmkId, Boolean throwOnError, object tag)
        {  
            // The credit-side checks repeat the debit ones field for field. Both sides are handled
            // alike in Validate.
            return BusinessEntityBase.ValidateItemHelper ( throwOnError, delegate ()
            {
                //Greaterチェック
                EntityValidator.CheckGreater<int>( crKmkId, 0, BEJournalErrorMessageEntry.CrKmkIdCaption, tag );        
            });
        }
        #endregion
        #region 貸方補助・中科目ID(内容)のチェック

        /// <summary>
        /// 貸方補助・中科目ID(内容)のチェック(static)
        /// <summary>
        public static Boolean ValidateCrHojoId( Int32 crHojoId, Boolean throwOnError, object tag)
        {  
            // Same compare-with-0 rule, applied to the credit sub-account id.
            return BusinessEntityBase.ValidateItemHelper ( throwOnError, delegate ()
            {
                //Greaterチェック
                EntityValidator.CheckGreater<int>( crHojoId, 0, BEJournalErrorMessageEntry.CrHojoIdCaption, tag );        
            });
        }
        #endregion
        #region 貸方小科目ID(内容)のチェック

        /// <summary>
        /// 貸方小科目ID(内容)のチェック(static)
        /// <summary>
        public static Boolean ValidateCrShoId( Int32 crShoId, Boolean throwOnError, object tag)
        {  
            // Same compare-with-0 rule, applied to the credit minor-account id.
            return BusinessEntityBase.ValidateItemHelper ( throwOnError, delegate ()
            {
                //Greaterチェック
                EntityValidator.CheckGreater<int>( crShoId, 0, BEJournalErrorMessageEntry.CrShoIdCaption, tag );        
            });
        }
        #endregion
       
        #endregion
        #region 複数チェック

        /// <summary>
        /// データ妥当性検証メソッド
        /// </summary>
        public Boolean Validate()
        {
            // 検証結果のエラーメッセージ
            StringBuilder errorMessage = new StringBuilder();

            // 無効な入力がないかどうかをチェック
            // 無効な入力がない場合はクリアする。
            m_InvalidMessage = String.Empty;

            #region 単一入力チェック
            #region 伝票エラーメッセージID
            // 伝票エラーメッセージIDの単一妥当性検証を実施
            try
            {
                // Each field is checked with throwOnError true, and the value itself is passed as
                // tag, so a failure reaches Validate only through TormetoBEException.
                BEJournalErrorMessageEntry.ValidateJournalErrorMessageId( 
                    this.JournalErrorMessageId, 
                    true,
                    this.JournalErrorMessageId );
            }
            catch (TormetoBEException ex)
            {
                // Unlike the condition class, a failure does not stop the run. Every field is
                // checked, and each message goes on its own line. Example: if DrKmkId and CrShoId
                // both fail, the stored text has two lines, debit first.
                errorMessage.AppendLine(ex.Message);
            }
            #endregion
            #region 借方主科目ID(内容)
            // 借方主科目ID(内容)の単一妥当性検証を実施
            try
            {
                // The same try, catch and append pattern is repeated for each account id below, in
                // debit-then-credit order, which is also the order of the messages.
                BEJournalErrorMessageEntry.ValidateDrKmkId( 
                    this.DrKmkId, 
                    true,
                    this.DrKmkId );
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }
            #endregion
            #region 借方補助・中科目ID(内容)
            // 借方補助・中科目ID(内容)の単一妥当性検証を実施
            try
            {
                BEJournalErrorMessageEntry.ValidateDrHojoId( 
                    this.DrHojoId, 
                    true,
                    this.DrHojoId );
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }
            #endregion
            #region 借方小科目ID(内容)
            // 借方小科目ID(内容)の単一妥当性検証を実施
            try
            {
                BEJournalErrorMessageEntry.ValidateDrShoId( 
                    this.DrShoId, 
                    true,
                    this.DrShoId );
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }
            #endregion
            #region 貸方主科目ID(内容)
            // 貸方主科目ID(内容)の単一妥当性検証を実施
            try
            {
                BEJournalErrorMessageEntry.ValidateCrKmkId( 
                    this.CrKmkId, 
                    true,
                    this.CrKmkId );
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }
            #endregion
            #region 貸方補助・中科目ID(内容)
            // 貸方補助・中科目ID(内容)の単一妥当性検証を実施
            try
            {
                BEJournalErrorMessageEntry.ValidateCrHojoId( 
                    this.CrHojoId, 
                    true,
                    this.CrHojoId );
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }
            #endregion
            #region 貸方小科目ID(内容)
            // 貸方小科目ID(内容)の単一妥当性検証を実施
            try
            {
                BEJournalErrorMessageEntry.ValidateCrShoId( 
                    this.CrShoId, 
                    true,
                    this.CrShoId );
            }
            catch (TormetoBEException ex)
            {
                // LineNumber has no check of its own, so any value of it passes Validate.
                errorMessage.AppendLine(ex.Message);
            }
            #endregion
            #endregion

            // エラーメッセージが設定されていた場合はプロパティにエラー内容を設定する
            if (0 < errorMessage.Length)
            {
                // Stored for GetInvalidMessage. The text is reset to empty at the start of every
                // Validate call, so it only reflects the latest run.
                m_InvalidMessage = errorMessage.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 無効メッセージ取得メソッド
        /// </summary>
        /// <returns>項目の値が不正である旨のメッセージ</returns>
        public String GetInvalidMessage()
        {
            // Empty until a Validate call fails. After a passing call it is empty again.
            return m_InvalidMessage;
        }

        #endregion
        #endregion
        #region 各プロパティ

        #region 伝票エラーメッセージIDプロパティ

        /// <summary>
        /// 伝票エラーメッセージIDアクセサ
        /// <summary>
        [ToStringParameter()]
        public Int32 JournalErrorMessageId
        {
            // Marked with ToStringParameter, as are the six account ids. LineNumber is the only
            // property of this class without it.
            get
            {
                return m_JournalErrorMessageId;
            }
            set
            {
                // Stored without a check. The compare-with-0 rule is applied only when Validate
                // runs.
                m_JournalErrorMessageId = value;
            }
        }
        #endregion
        #region 行番号プロパティ

        /// <summary>
        /// 行番号アクセサ
        /// <summary>
        public Int32 LineNumber
        {
            get
            {
                return m_LineNumber;
            }
            set
            {
                // Stored as given. No check anywhere in this class looks at the line number.
                m_LineNumber = value;
            }
        }
        #endregion
        #region 借方主科目ID(内容)プロパティ

        /// <summary>
        /// 借方主科目ID(内容)アクセサ
        /// <summary>
        [ToStringParameter()]
        public Int32 DrKmkId
        {
            get
            {
                return m_DrKmkId;
            }
            set
            {
                // Plain store. The rule from ValidateDrKmkId is applied only when Validate is
                // called.
                m_DrKmkId = value;
            }
        }
        #endregion
        #region 借方補助・中科目ID(内容)プロパティ

        /// <summary>
        /// 借方補助・中科目ID(内容)アクセサ
        /// <summary>
        [ToStringParameter()]
        public Int32 DrHojoId
        {
            get
            {
                return m_DrHojoId;
            }
            set
            {
                // Plain store, checked later by ValidateDrHojoId through Validate.
                m_DrHojoId = value;
            }
        }
        #endregion
        #region 借方小科目ID(内容)プロパティ

        /// <summary>
        /// 借方小科目ID(内容)アクセサ
        /// <summary>
        [ToStringParameter()]
        public Int32 DrShoId
        {
            get
            {
                return m_DrShoId;
            }
            set
            {
                // Plain store, checked later by ValidateDrShoId through Validate.
                m_DrShoId = value;
            }
        }
        #endregion
        #region 貸方主科目ID(内容)プロパティ

        /// <summary>
        /// 貸方主科目ID(内容)アクセサ
        /// <summary>
        [ToStringParameter()]
        public Int32 CrKmkId
        {
            get
            {
                return m_CrKmkId;
            }
            set
            {
                // Plain store, checked later by ValidateCrKmkId through Validate.
                m_CrKmkId = value;
            }
        }
        #endregion
        #region 貸方補助・中科目ID(内容)プロパティ

        /// <summary>
        /// 貸方補助・中科目ID(内容)アクセサ
        /// <summary>
        [ToStringParameter()]
        public Int32 CrHojoId
        {
            get
            {
                return m_CrHojoId;
            }
            set
            {
                // Plain store, checked later by ValidateCrHojoId through Validate.
                m_CrHojoId = value;
            }
        }
        #endregion
        #region 貸方小科目ID(内容)プロパティ

        /// <summary>
        /// 貸方小科目ID(内容)アクセサ
        /// <summary>
        [ToStringParameter()]
        public Int32 CrShoId
        {
            get
            {
                return m_CrShoId;
            }
            set
            {
                // Plain store, checked later by ValidateCrShoId through Validate.
                m_CrShoId = value;
            }
        }
        #endregion

        #endregion
        #region クローン/コピー

        /// <summary>
	    /// コピー先のBusinessEntityにインスタンスをコピーする
	    /// </summary>
	    /// <param name="obj">コピー先のBusinessEntity</param>
        public void CopyTo(BEJournalErrorMessageEntry obj)
        {
            // 自クラスのメンバをコピー先にコピー
            base.CopyTo(( object )obj);
        }
        /// <summary>
	    /// インスタンスを複製する
	    /// </summary>
	    /// <returns>複製されたBusinessEntity</returns>
        new public BEJournalErrorMessageEntry Clone()
        {
            // 自クラスのMemberwiseCloneメソッドを実行
            // MemberwiseClone内部で、
            // メンバをMemberwiseCopyしている
            return ( BEJournalErrorMessageEntry )base.Clone();
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// A plain pair of ids that can be serialized. It has no base class and no validation, unlike
    /// the business entities above.
    /// </summary>
    [Serializable]
    public class BELock
    {
        public Int32 Id { get; set; }
        public Int32 TargetId { get; set; }

        public BELock() { }
        /// <summary>
        /// Copies the two ids from an exclusive-record entity. A null argument throws
        /// NullReferenceException on the first access.
        /// </summary>
        public BELock(BEExclusiveRecord beExclusiveRecord)
        {
            this.Id = beExclusiveRecord.Id;
            this.TargetId = beExclusiveRecord.TargetId;
        }
    }

    [Serializable]
    public class BELockList
    {
        /// <summary>
        /// With XmlElement, XmlSerializer writes each item as a repeated BELock element directly
        /// inside the list's element, instead of nesting them under an extra array element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BELock")]
        public List<BELock> LockList { get; set; }

        public BELockList()
        {
            // Starts with an empty list, so callers can Add at once. It is only null after an
            // explicit null assignment.
            this.LockList = new List<BELock>();
        }
    }

    #region 検索結果リスト
    /// <summary>
    /// The result's Target is a list of per-item results, so each found entity carries its own
    /// BusinessEntityResult wrapper.
    /// </summary>
    public class BEResultList<T> : BusinessEntityResult<List<BusinessEntityResult<T>>> where T : class
    {
        #region コンストラクタ
        public BEResultList()
        {
            // Target is never null after construction. Subclasses add no fields and rely on this
            // base constructor, which runs before their own empty constructors.
            base.Target = new List<BusinessEntityResult<T>>();
        }
        #endregion
    }
    #endregion

    #region 勘定科目検索結果リスト
    /// <summary>
    /// Only fixes T to the account-master entity. Every behavior, including the empty Target list,
    /// comes from BEResultList.
    /// </summary>
    public class BEKmkResultList : BEResultList<BEKmk> 
    {
        #region コンストラクタ
        public BEKmkResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 補助科目検索結果リスト
    /// <summary>
    /// Same pattern for the sub-account master: a named subclass with no members of its own.
    /// </summary>
    public class BEHojoResultList : BEResultList<BEHojo> 
    {
        #region コンストラクタ
        public BEHojoResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 諸口科目検索結果リスト
    public class BEKmkReferenceResultList : BEResultList<BEKmkReference> 
    {
        #region コンストラクタ
        public BEKmkReferenceResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 部門検索結果リスト
    /// <summary>
    /// Named result list for the department entity. Target starts as an empty list from the base
    /// constructor.
    /// </summary>
    public class BEBuResultList : BEResultList<BEBu> 
    {
        #region コンストラクタ
        public BEBuResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 部門グループ検索結果リスト
    public class BEBuGroupResultList : BEResultList<BEBuGroup> 
    {
        #region コンストラクタ
        public BEBuGroupResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 期首残高検索結果リスト
    /// <summary>
    /// Fixes the item type to the opening-balance entity and adds nothing else.
    /// </summary>
    public class BEBeginningBalanceResultList : BEResultList<BEBeginningBalance> 
    {
        #region コンストラクタ
        public BEBeginningBalanceResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 過年度繰越残高検索結果リスト
    public class BEPastZanBachItemResultList : BEResultList<BEPastZanBachItem> 
    {
        #region コンストラクタ
        public BEPastZanBachItemResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 定型摘要検索結果リスト
    public class BERemResultList : BEResultList<BERem> 
    {
        #region コンストラクタ
        public BERemResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 自動仕訳検索結果リスト
    /// <summary>
    /// Result list for BEAuto items, with the same empty-list start as every BEResultList.
    /// </summary>
    public class BEAutoResultList : BEResultList<BEAuto> 
    {
        #region コンストラクタ
        public BEAutoResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 予約仕訳検索結果リスト
    public class BEReserveResultList : BEResultList<BEReserve> 
    {
        #region コンストラクタ
        public BEReserveResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 予算項目検索結果リスト
    public class BEBudgetResultList : BEResultList<BEBudget> 
    {
        #region コンストラクタ
        public BEBudgetResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 伝票エラーメッセージ検索結果リスト
    /// <summary>
    /// Result list for the BEJournalErrorMessage entity, the same entity whose static checks
    /// BEJournalErrorMessageCondition uses during validation.
    /// </summary>
    public class BEJournalErrorMessageResultList : BEResultList<BEJournalErrorMessage> 
    {
        #region コンストラクタ
        public BEJournalErrorMessageResultList()
        {
        }
        #endregion
    }
    #endregion

    #region ﾏﾈｰｼﾞｬｰ検索結果リスト
    /// <summary>
    /// Result list for BEMgr items; BEMgrGroupResultList below follows the same pattern for the
    /// group entity.
    /// </summary>
    public class BEMgrResultList : BEResultList<BEMgr> 
    {
        #region コンストラクタ
        public BEMgrResultList()
        {
        }
        #endregion
    }
    #endregion

    #region ﾏﾈｰｼﾞｬｰｸﾞﾙｰﾌﾟ検索結果リスト
    public class BEMgrGroupResultList : BEResultList<BEMgrGroup> 
    {
        #region コンストラクタ
        public BEMgrGroupResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 消込伝票検索結果リスト
    public class BEUkagaiPatternResultList : BEResultList<BEUkagaiPattern> 
    {
        #region コンストラクタ
        public BEUkagaiPatternResultList()
        {
        }
        #endregion
    }
    #endregion

    #region 配賦元科目検索結果リスト
    /// <summary>
    /// Result list for BEAllocationTempKmk items. Like every subclass here, it needs no constructor
    /// logic of its own.
    /// </summary>
    public class BEAllocationTempKmkResultList : BEResultList<BEAllocationTempKmk> 
    {
        #region コンストラクタ
        public BEAllocationTempKmkResultList()
        {
        }
        #endregion
    }
    #endregion

}

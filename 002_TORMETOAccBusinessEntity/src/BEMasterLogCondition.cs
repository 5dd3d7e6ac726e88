/*
 * Holds search criteria for master update log records. For each of ID, kind, update type, user and
 * update time it keeps a single value and a comparison operator, and for all but update time also
 * a list of values; it also keeps a sort column and a direction. Assigning a value or a list fills
 * in Equal or In as the operator, but only while that operator is still None. Validate runs the
 * ID, kind, type and sort-order checks, concatenates any messages, stores them for
 * GetInvalidMessage, and returns false when the text is non-empty. Single values and list elements
 * are checked with BEMasterLog's static validators, and their TormetoBEException is turned into
 * message text here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// マスタ更新記録の縛り条件クラス
    /// </summary>
    [Serializable]
    public class BEMasterLogCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region フィールド

        /// <summary>ID</summary>
        private int m_Id = default( int );

        /// <summary>IDの検索条件</summary>
        private WhereQueryOperator m_IdOperator = default( WhereQueryOperator );

        /// <summary>ID(個別検索リスト)</summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>区分</summary>
        private MasterLogKind m_Kind = default( MasterLogKind );

        /// <summary>区分の検索条件</summary>
        private WhereQueryOperator m_KindOperator = default( WhereQueryOperator );

        /// <summary>区分(個別検索リスト)</summary>
        private List<MasterLogKind> m_KindCollection = new List<MasterLogKind>();

        /// <summary>更新区分</summary>
        private MasterLogType m_Type = default( MasterLogType );

        /// <summary>更新区分の検索条件</summary>
        private WhereQueryOperator m_TypeOperator = default( WhereQueryOperator );

        /// <summary>更新区分(個別検索リスト)</summary>
        private List<MasterLogType> m_TypeCollection = new List<MasterLogType>();

        /// <summary>更新者</summary>
        private int m_UserId = default( int );

        /// <summary>更新者の検索条件</summary>
        private WhereQueryOperator m_UserIdOperator = default( WhereQueryOperator );

        /// <summary>更新者(個別検索リスト)</summary>
        private List<int> m_UserIdCollection = new List<int>();

        /// <summary>更新日付時間</summary>
        private DateTime m_UpdateTime = default( DateTime );

        /// <summary>更新日付時間の検索条件</summary>
        private WhereQueryOperator m_UpdateTimeOperator = default( WhereQueryOperator );

        /// <summary>OrderBy句 order-by</summary>
        private OrderByType m_OrderBy;

        /// <summary>OrderBy句 direction</summary>
        private bool m_OrderByDirection = true;

        /// <summary>検証結果メッセージ</summary>
        private string m_InvalidMessage = string.Empty;

        #endregion


        #region コンストラクタ

        /// <summary>
        /// 検索条件クラスのインスタンスを初期化します。
        /// </summary>
        public BEMasterLogCondition()
        {
        }

        /// <summary>
        /// 検索条件クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="entityValue">検索条件へ反映するエンティティクラスのインスタンス。</param>
        public BEMasterLogCondition( BEMasterLog entityValue )
        {
            // Only Id is copied from the entity. Because the assignment goes through the Id
            // setter, IdOperator becomes Equal as well, while every other criterion keeps its
            // default value and the operator None.
            this.Id = entityValue.Id;
        }

        #endregion


        #region プロパティ

        /// <summary>ID</summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // Equal is filled in only while the operator is still None. An operator set
                // beforehand (for example IdOperator set first, then Id) is kept, and an Id
                // assigned after IdCollection leaves the operator at In.
                if ( m_IdOperator == WhereQueryOperator.None )
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>ID(個別検索リスト)</summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                // The caller's list reference is stored as is, so later changes to that list
                // change the condition. Null is accepted; ValidateId then skips the list check.
                // Example: on a new condition, IdCollection = {3, 5} sets IdOperator to In, and a
                // following Id = 7 keeps In.
                m_IdCollection = value;
                if ( m_IdOperator == WhereQueryOperator.None )
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>IDの検索条件</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            // A direct assignment overrides whatever the value or list setters chose. Setting it
            // back to None lets the next value or list assignment choose again.
            set { m_IdOperator = value; }
        }

        /// <summary>区分</summary>
        public MasterLogKind Kind
        {
            get { return m_Kind; }
            set
            {
                // Kind follows the same rule as Id: Equal is set only while KindOperator is still
                // None.
                m_Kind = value;
                if ( m_KindOperator == WhereQueryOperator.None )
                {
                    m_KindOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>区分(個別検索リスト)</summary>
        public List<MasterLogKind> KindCollection
        {
            get { return m_KindCollection; }
            set
            {
                // A kind list switches KindOperator to In only if no operator has been chosen yet.
                m_KindCollection = value;
                if ( m_KindOperator == WhereQueryOperator.None )
                {
                    m_KindOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>区分の検索条件</summary>
        public WhereQueryOperator KindOperator
        {
            get { return m_KindOperator; }
            set { m_KindOperator = value; }
        }

        /// <summary>更新区分</summary>
        public MasterLogType Type
        {
            get { return m_Type; }
            set
            {
                // Type uses the same first-assignment-wins rule for TypeOperator.
                m_Type = value;
                if ( m_TypeOperator == WhereQueryOperator.None )
                {
                    m_TypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>更新区分(個別検索リスト)</summary>
        public List<MasterLogType> TypeCollection
        {
            get { return m_TypeCollection; }
            set
            {
                m_TypeCollection = value;
                if ( m_TypeOperator == WhereQueryOperator.None )
                {
                    m_TypeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>更新区分の検索条件</summary>
        public WhereQueryOperator TypeOperator
        {
            get { return m_TypeOperator; }
            set { m_TypeOperator = value; }
        }

        /// <summary>更新者</summary>
        public int UserId
        {
            get { return m_UserId; }
            set
            {
                // UserId defaults its operator to Equal in the same way, even though Validate does
                // not check it.
                m_UserId = value;
                if ( m_UserIdOperator == WhereQueryOperator.None )
                {
                    m_UserIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>更新者(個別検索リスト)</summary>
        public List<int> UserIdCollection
        {
            get { return m_UserIdCollection; }
            set
            {
                // Same as IdCollection: In is chosen only when UserIdOperator is still None.
                m_UserIdCollection = value;
                if ( m_UserIdOperator == WhereQueryOperator.None )
                {
                    m_UserIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>更新者の検索条件</summary>
        public WhereQueryOperator UserIdOperator
        {
            get { return m_UserIdOperator; }
            set { m_UserIdOperator = value; }
        }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                // Update time has no list form, so its operator can only default to Equal. Any
                // other comparison has to be set through UpdateTimeOperator.
                m_UpdateTime = value;
                if ( m_UpdateTimeOperator == WhereQueryOperator.None )
                {
                    m_UpdateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>更新日付時間の検索条件</summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }


        /// <summary>OrderBy句 order-by</summary>
        public OrderByType OrderBy
        {
            // m_OrderBy is not assigned in either constructor, so it starts at 0, which is
            // UpdateTimeCode (also named NONE).
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>OrderBy句 direction</summary>
        public bool OrderByDirection
        {
            // m_OrderByDirection starts as true, and Validate does not check it.
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        #endregion


        #region カスタムコード

        #region 入力値検証用

        /// <summary>
        /// ID入力値の検証メソッド
        /// </summary>
        /// <returns>検証結果メッセージ</returns>
        private string ValidateId()
        {
            // An Id of 0 counts as not given and skips the single-value check. If the single value
            // fails, its message is returned at once and the list is never examined, so this
            // method yields at most one message.
            string validateResult = string.Empty;

            // ID = 0 はnullと同義とする。
            if ( this.Id != 0 )
            {
                // 個別条件の検証。
                try
                {
                    // Only TormetoBEException is caught here. Any other exception from the
                    // validator propagates out of Validate. The tag is null because a condition
                    // has no entity to attach.
                    BEMasterLog.ValidateId( this.Id, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    validateResult = MessageTool.CreateConditionErrorMessageSingle( exp );
                    return validateResult;
                }
            }

            // A null list counts as no list criteria and passes.
            if ( this.IdCollection == null )
            {
                return string.Empty;
            }

            // IDコレクション内指定項目の検証。
            Predicate<int> conditionIdIndividualValidate = delegate(int id)
            {
                try
                {
                    // The predicate returns true for an element that fails, and first stores that
                    // element's message in the captured validateResult.
                    BEMasterLog.ValidateId( id, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    validateResult = MessageTool.CreateConditionErrorMessageIndividual( exp );
                    return true;
                }

                return false;
            };

            // FindIndex stops at the first true result, so only the first failing element is
            // reported. Example: if the second of three IDs fails, FindIndex returns 1, the third
            // is never validated, and the second's message is returned.
            if ( this.IdCollection.FindIndex( conditionIdIndividualValidate ) != -1 )
            {
                return validateResult;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 区分入力値の検証メソッド
        /// </summary>
        /// <returns>検証結果メッセージ</returns>
        private string ValidateKind()
        {
            string validateResult = string.Empty;

            // Kind = 0 はnullと同義とする。
            if ( this.Kind != MasterLogKind.None )
            {
                // 個別条件の検証。
                try
                {
                    // Kind None plays the role that Id 0 plays above: it means unset, so no
                    // single-value check runs.
                    BEMasterLog.ValidateKind( this.Kind, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    validateResult = MessageTool.CreateConditionErrorMessageSingle( exp );
                    return validateResult;
                }
            }

            if ( this.KindCollection == null )
            {
                return string.Empty;
            }

            // 区分コレクション内指定項目の検証。
            Predicate<MasterLogKind> conditionKindIndividualValidate = delegate(MasterLogKind type)
            {
                try
                {
                    BEMasterLog.ValidateKind( type, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    validateResult = MessageTool.CreateConditionErrorMessageIndividual( exp );
                    return true;
                }

                return false;
            };

            // As with IDs, the message returned comes from the first failing kind in list order.
            if ( this.KindCollection.FindIndex( conditionKindIndividualValidate ) != -1 )
            {
                return validateResult;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 更新区分入力値の検証メソッド
        /// </summary>
        /// <returns>検証結果メッセージ</returns>
        private string ValidateType()
        {
            string validateResult = string.Empty;

            // Type = 0 はnullと同義とする。
            if ( this.Type != MasterLogType.None )
            {
                // 個別条件の検証。
                try
                {
                    // Type goes through the same sequence: the single value unless it is None,
                    // then the list up to its first failing element.
                    BEMasterLog.ValidateType( this.Type, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    validateResult = MessageTool.CreateConditionErrorMessageSingle( exp );
                    return validateResult;
                }
            }

            if ( this.TypeCollection == null )
            {
                return string.Empty;
            }

            // 更新区分コレクション内指定項目の検証。
            Predicate<MasterLogType> conditionTypeIndividualValidate = delegate(MasterLogType type)
            {
                try
                {
                    BEMasterLog.ValidateType( type, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    validateResult = MessageTool.CreateConditionErrorMessageIndividual( exp );
                    return true;
                }

                return false;
            };

            if ( this.TypeCollection.FindIndex( conditionTypeIndividualValidate ) != -1 )
            {
                return validateResult;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// OrderByType入力値の検証メソッド
        /// </summary>
        /// <returns>検証結果メッセージ</returns>
        private string ValidateOrderByType()
        {
            string validateResult = string.Empty;

            try
            {
                // This check has no unset case. OrderBy is validated even when left at its default
                // of 0.
                EntityValidator.CheckEnum( this.OrderBy, typeof( OrderByType ), "並び替え順", null );
            }
            catch ( TormetoBEException exp )
            {
                // The exception text is used directly rather than going through MessageTool. Two
                // line breaks are appended so it stays apart from messages concatenated around it
                // in Validate.
                return exp.Message + Environment.NewLine + Environment.NewLine;
            }

            return validateResult;
        }

        #endregion

        /// <summary>
        /// 不変条件チェックメソッド
        /// </summary>
        /// <returns>検証結果</returns>
        public bool Validate()
        {
            // エラーメッセージリサイクル用
            StringBuilder sb = new StringBuilder();

            // エラーメッセージのクリア
            m_InvalidMessage = string.Empty;

            // 各item毎のValidate
            sb.Append( ValidateId() );
            // Messages are appended in this fixed order, so ID problems come first and sort order
            // last. Each method returns an empty string on success, so only failures add text.
            sb.Append( ValidateKind() );
            sb.Append( ValidateType() );
            sb.Append( ValidateOrderByType() );

            // 全てのValidateの結果を確認
            if ( 0 < sb.Length )
            {
                // m_InvalidMessage was cleared at the start, so after a passing run
                // GetInvalidMessage returns an empty string rather than an earlier run's errors.
                m_InvalidMessage = sb.ToString();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// エラー情報メッセージを取得する
        /// </summary>
        /// <returns>エラー情報メッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate call. Before any call it is
            // empty.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 引数で指定した検索条件クラスにプロパティの値をコピーする（浅いコピー）
        /// </summary>
        /// <param name="obj">コピー先の検索条件クラスのインスタンス</param>
        public void CopyTo( BEMasterLogCondition obj )
        {
            // プロパティのコピー
            base.CopyTo( obj );
        }

        /// <summary>
        /// 自身のクローンを作成する（浅いコピー）
        /// </summary>
        /// <returns>自身のクローン</returns>
        public new BEMasterLogCondition Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object that is not a
            // BEMasterLogCondition.
            return ( BEMasterLogCondition ) base.Clone();
        }

        #endregion


        #region OrderBy句用列挙体

        /// <summary>
        /// OrderBy句用列挙体
        /// </summary>
        public enum OrderByType
        {
            #region enum要素
            /// <summary>項目定義の記述順</summary>
            UpdateTimeCode = 0,
            #endregion
            /// <summary>
            /// NONE is an alias with the same value 0 as UpdateTimeCode, so a default OrderBy and
            /// NONE select the same ordering.
            /// </summary>
            NONE = UpdateTimeCode,
        }

        #endregion
    }
}

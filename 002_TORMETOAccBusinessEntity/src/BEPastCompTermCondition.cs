/*
 * Holds search criteria for prior fiscal periods: a value, an operator and a list for each of ID,
 * year offset, start date and end date, plus a valid-term flag, sort column and direction. As with
 * the other condition classes, assigning a value sets the operator to Equal and assigning a list
 * sets it to In, but only while the operator is still None. Both constructors set the sort to
 * YearBefore. Validate checks the ID, year offset and sort order using BEPastCompTerm's static
 * validators, concatenates the messages and keeps them for GetInvalidMessage. Start and end dates
 * are stored and defaulted like the others but are not passed to any validator here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 過年度会計期間の縛り条件クラス
    /// </summary>
    [Serializable]
    public class BEPastCompTermCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region フィールド

        /// <summary>ID</summary>
        private int m_Id = default(int);

        /// <summary>IDの検索条件</summary>
        private WhereQueryOperator m_IdOperator = default(WhereQueryOperator);

        /// <summary>ID(個別検索リスト)</summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>年区分</summary>
        private YearBefore m_YearBefore = default(YearBefore);

        /// <summary>年区分の検索条件</summary>
        private WhereQueryOperator m_YearBeforeOperator = default(WhereQueryOperator);

        /// <summary>年区分(個別検索リスト)</summary>
        private List<YearBefore> m_YearBeforeCollection = new List<YearBefore>();

        /// <summary>期首日</summary>
        private IntDate m_StartDate = default( IntDate );

        /// <summary>期首日の検索条件</summary>
        private WhereQueryOperator m_StartDateOperator = default(WhereQueryOperator);

        /// <summary>期首日(個別検索リスト)</summary>
        private List<IntDate> m_StartDateCollection = new List<IntDate>();

        /// <summary>期末日</summary>
        private IntDate m_EndDate = default( IntDate );

        /// <summary>期末日の検索条件</summary>
        private WhereQueryOperator m_EndDateOperator = default(WhereQueryOperator);

        /// <summary>期末日(個別検索リスト)</summary>
        private List<IntDate> m_EndDateCollection = new List<IntDate>();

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
        public BEPastCompTermCondition() 
        {
            // OrderBy is set to YearBefore instead of being left at 0 (None), so a new condition
            // sorts by year offset unless changed.
            this.OrderBy = OrderByType.YearBefore;
        }

        /// <summary>
        /// 検索条件クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="entityValue">検索条件へ反映するエンティティクラスのインスタンス。</param>
        public BEPastCompTermCondition( BEPastCompTerm entityValue )
        {
            // Copying Id through the setter also sets IdOperator to Equal. The sort is set again
            // because this constructor does not chain to the one above.
            this.Id = entityValue.Id;
            this.OrderBy = OrderByType.YearBefore;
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
                // Equal is applied only while IdOperator is None, so an operator chosen earlier,
                // or In from an earlier IdCollection assignment, is kept.
                if (m_IdOperator == WhereQueryOperator.None)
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
                // The reference is stored as given, and null is accepted. Example: IdCollection =
                // {2, 4} on a new condition sets In, and a later Id = 9 leaves it at In.
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>IDの検索条件</summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>年区分</summary>
        public YearBefore YearBefore
        {
            get { return m_YearBefore; }
            set
            {
                m_YearBefore = value;
                // Same first-assignment-wins rule for YearBeforeOperator.
                if (m_YearBeforeOperator == WhereQueryOperator.None)
                {
                    m_YearBeforeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>年区分(個別検索リスト)</summary>
        public List<YearBefore> YearBeforeCollection
        {
            get { return m_YearBeforeCollection; }
            set
            {
                m_YearBeforeCollection = value;
                // A year-offset list sets In only when no operator has been chosen yet.
                if (m_YearBeforeOperator == WhereQueryOperator.None)
                {
                    m_YearBeforeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>年区分の検索条件</summary>
        public WhereQueryOperator YearBeforeOperator
        {
            get { return m_YearBeforeOperator; }
            set { m_YearBeforeOperator = value; }
        }

        /// <summary>期首日</summary>
        public IntDate StartDate
        {
            get { return m_StartDate; }
            set
            {
                m_StartDate = value;
                // Start date defaults its operator to Equal in the same way.
                if (m_StartDateOperator == WhereQueryOperator.None)
                {
                    m_StartDateOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>期首日(個別検索リスト)</summary>
        public List<IntDate> StartDateCollection
        {
            get { return m_StartDateCollection; }
            set
            {
                m_StartDateCollection = value;
                // Date lists switch the operator to In under the same condition.
                if (m_StartDateOperator == WhereQueryOperator.None)
                {
                    m_StartDateOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>期首日の検索条件</summary>
        public WhereQueryOperator StartDateOperator
        {
            get { return m_StartDateOperator; }
            set { m_StartDateOperator = value; }
        }

        /// <summary>期末日</summary>
        public IntDate EndDate
        {
            get { return m_EndDate; }
            set
            {
                m_EndDate = value;
                // End date follows the same defaulting as start date.
                if (m_EndDateOperator == WhereQueryOperator.None)
                {
                    m_EndDateOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>期末日(個別検索リスト)</summary>
        public List<IntDate> EndDateCollection
        {
            get { return m_EndDateCollection; }
            set
            {
                m_EndDateCollection = value;
                if (m_EndDateOperator == WhereQueryOperator.None)
                {
                    m_EndDateOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>期末日の検索条件</summary>
        public WhereQueryOperator EndDateOperator
        {
            get { return m_EndDateOperator; }
            set { m_EndDateOperator = value; }
        }

        /// <summary>
        /// 有効な期間のみ取得するかどうか<br />
        /// true:期首・期末が未登録のものを除く<br />
        /// false:有効な期間、無効な期間をすべて取得する<br />
        /// </summary>
        public bool ValidTermOnly { get; set; }

        /// <summary>OrderBy句 order-by</summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>OrderBy句 direction</summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        #endregion


        #region カスタムコード

        #region 入力値検証用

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
            // Checks run ID first, then year offset, then sort order, and the messages appear in
            // that order.
            sb.Append( ValidateYearBefore() );
            sb.Append( ValidateOrderByType() );

            // 全てのValidateの結果を確認
            if ( 0 < sb.Length )
            {
                // The message was cleared before the checks, so a passing run leaves it empty.
                m_InvalidMessage = sb.ToString();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// ID入力値の検証メソッド
        /// </summary>
        /// <returns>検証結果メッセージ</returns>
        private string ValidateId()
        {
            // An Id of 0 counts as unset. A negative single Id fails, because
            // BEPastCompTerm.ValidateId requires a value above 0, and its message is returned
            // without checking the list.
            string validateResult = string.Empty;

            // ID = 0 はnullと同義とする。
            if ( this.Id != 0 )
            {
                // 個別条件の検証。
                try
                {
                    BEPastCompTerm.ValidateId( this.Id, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    validateResult = MessageTool.CreateConditionErrorMessageSingle( exp );
                    return validateResult;
                }
            }

            // A null list counts as no list criteria.
            if ( this.IdCollection == null )
            {
                return string.Empty;
            }

            // IDコレクション内指定項目の検証。
            Predicate<int> conditionIdIndividualValidate = delegate(int id)
            {
                try
                {
                    BEPastCompTerm.ValidateId( id, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    // The failing element's message is captured in validateResult before the
                    // predicate reports true.
                    validateResult = MessageTool.CreateConditionErrorMessageIndividual( exp );
                    return true;
                }

                return false;
            };

            // The list is scanned until the first failure. Example: {5, 0, 9}: 5 passes, 0 fails
            // the greater-than-zero rule, FindIndex returns 1, 9 is never checked, and the message
            // for 0 is returned.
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
        /// 年区分入力値の検証メソッド
        /// </summary>
        /// <returns>検証結果メッセージ</returns>
        private string ValidateYearBefore()
        {
            string validateResult = string.Empty;

            // YearBefore = 0 はnullと同義とする。
            if ( this.YearBefore != YearBefore.None )
            {
                // 個別条件の検証。
                try
                {
                    BEPastCompTerm.ValidateYearBefore( this.YearBefore, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    validateResult = MessageTool.CreateConditionErrorMessageSingle( exp );
                    return validateResult;
                }
            }

            if ( this.YearBeforeCollection == null )
            {
                return string.Empty;
            }

            // 年区分コレクション内指定項目の検証。
            Predicate<YearBefore> conditionYearBeforeIndividualValidate = delegate(YearBefore yearBefore)
            {
                try
                {
                    // A list element of None does fail, because the entity validator rejects None.
                    // Example: {Before1Year, None} reports an error for the second element.
                    BEPastCompTerm.ValidateYearBefore( yearBefore, true, null );
                }
                catch ( TormetoBEException exp )
                {
                    validateResult = MessageTool.CreateConditionErrorMessageIndividual( exp );
                    return true;
                }

                return false;
            };

            if ( this.YearBeforeCollection.FindIndex( conditionYearBeforeIndividualValidate ) != -1 )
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
                // OrderBy is always checked, including its constructor value YearBefore.
                EntityValidator.CheckEnum( this.OrderBy, typeof( OrderByType ), "並び替え順", null );
            }
            catch ( TormetoBEException exp )
            {
                // Two line breaks are appended so this message stays apart from the others
                // concatenated in Validate.
                return exp.Message + Environment.NewLine + Environment.NewLine;
            }

            return validateResult;
        }


        #endregion

        /// <summary>
        /// エラー情報メッセージを取得する
        /// </summary>
        /// <returns>エラー情報メッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 引数で指定した検索条件クラスにプロパティの値をコピーする（浅いコピー）
        /// </summary>
        /// <param name="obj">コピー先の検索条件クラスのインスタンス</param>
        public void CopyTo( BEPastCompTermCondition obj )
        {
            // プロパティのコピー
            base.CopyTo( obj );
        }

        /// <summary>
        /// 自身のクローンを作成する（浅いコピー）
        /// </summary>
        /// <returns>自身のクローン</returns>
        public new BEPastCompTermCondition Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object of another
            // type.
            return ( BEPastCompTermCondition ) base.Clone();
        }

        #endregion

        #region OrderBy句用列挙体

        /// <summary>
        /// OrderBy句用列挙体
        /// </summary>
        public enum OrderByType
        {
            #region enum要素
            /// <summary>未指定</summary>
            None = 0,
            /// <summary>年区分</summary>
            YearBefore = 1,
            #endregion
            /// <summary>
            /// YEARBEFORE is an alias with value 1, the same as YearBefore, so either name selects
            /// the same sort.
            /// </summary>
            YEARBEFORE = YearBefore,
        }

        #endregion
    }
}

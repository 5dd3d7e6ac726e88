/*
 * Holds the search conditions for cash-flow layout-and-edit headers. It has an ID and a cash-flow
 * header ID, each as a single value or a list, plus a sort item and direction. Each value and its
 * list share one comparison operator. The setters pick a default operator only while it is still
 * Undefined, so the first assignment of a pair decides Equal or In unless the operator property is
 * set directly. Validate runs the three private checks in a fixed order, joins their messages and
 * stores the text for GetInvalidMessage, so that method reflects only the latest Validate call.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// キャッシュ・フロー計算表ヘッダー検索条件クラス
    /// </summary>
    [Serializable]
    public class BECashFlowLayoutAndEditCondition : BusinessEntityBase
    {
        /// <summary>
        /// 並び替え順
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 無し
            /// </summary>
            None,
            /// <summary>
            /// 表番号から
            /// </summary>
            OrderNumber,
            /// <summary>
            /// ExecOrderNo is given the same underlying value as OrderNumber, so the two names are
            /// interchangeable and compare equal; it adds no separate sort choice.
            /// </summary>
            ExecOrderNo = OrderNumber,
        }

        #region フィールド

        /// <summary>
        /// キャッシュ・フロー計算表ヘッダーID
        /// </summary>
        private int m_Id;
        /// <summary>
        /// キャッシュ・フロー計算表ヘッダーID演算
        /// </summary>
        private WhereQueryOperator m_IdOperator;
        /// <summary>
        /// 複数キャッシュ・フロー計算表ヘッダーID
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>
        /// キャッシュ・フローヘッダーID
        /// </summary>
        private int m_CashFlowHeaderId;
        /// <summary>
        /// キャッシュ・フローヘッダーID演算
        /// </summary>
        private WhereQueryOperator m_CashFlowHeaderIdOperator;
        /// <summary>
        /// 複数キャッシュ・フローヘッダーID
        /// </summary>
        private List<int> m_CashFlowHeaderIdCollection = new List<int>();
        /// <summary>
        /// 並び替え項目
        /// </summary>
        private BECashFlowLayoutAndEditCondition.OrderByType m_OrderBy = OrderByType.OrderNumber;
        /// <summary>
        /// 昇順・降順
        /// </summary>
        private bool m_OrderByDirection = true;
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public BECashFlowLayoutAndEditCondition()
            : base()
        {
        }

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="entityValue">キャッシュ・フローヘッダー</param>
        public BECashFlowLayoutAndEditCondition(BECashFlowHeader entityValue)
            : this()
        {
            // Assigning through the property rather than the field makes the header ID operator
            // Equal on a fresh instance. A null entityValue throws a NullReferenceException here.
            this.CashFlowHeaderId = entityValue.Id;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// キャッシュ・フロー計算表ヘッダーID
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;

                // Id and IdCollection share m_IdOperator, so whichever is assigned first decides
                // it: setting Id = 3 and then IdCollection = {1, 2} leaves the operator at Equal,
                // not In.
                if (m_IdOperator == WhereQueryOperator.Undefined)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// キャッシュ・フロー計算表ヘッダーID複数条件
        /// </summary>
        public List<int> IdCollection
        {
            // Adding items to the returned list changes the condition but does not touch the
            // operator; only assigning a whole list through the setter can switch an Undefined
            // operator to In.
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;

                // Assigning the list sets In only when no operator has been chosen yet.
                if (m_IdOperator == WhereQueryOperator.Undefined)
                {
                     m_IdOperator = WhereQueryOperator.In;
               }
            }
        }

        /// <summary>
        /// キャッシュ・フロー計算表ヘッダーID演算
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// キャッシュフローヘッダーID
        /// </summary>
        public int CashFlowHeaderId
        {
            get { return m_CashFlowHeaderId; }
            set
            {
                m_CashFlowHeaderId = value;

                // An operator already chosen, whether by CashFlowHeaderIdOperator or by an earlier
                // list assignment, is left as it is.
                if (m_CashFlowHeaderIdOperator == WhereQueryOperator.Undefined)
                {
                    m_CashFlowHeaderIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// キャッシュフローヘッダーID複数条件
        /// </summary>
        public List<int> CashFlowHeaderIdCollection
        {
            get { return m_CashFlowHeaderIdCollection; }
            set
            {
                m_CashFlowHeaderIdCollection = value;

                if (m_CashFlowHeaderIdOperator == WhereQueryOperator.Undefined)
                {
                    // The list default is In, so assigning a list with no explicit operator
                    // restricts the search to those headers.
                    m_CashFlowHeaderIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// キャッシュフローヘッダーID演算
        /// </summary>
        public WhereQueryOperator CashFlowHeaderIdOperator
        {
            get { return m_CashFlowHeaderIdOperator; }
            set { m_CashFlowHeaderIdOperator = value; }
        }

        /// <summary>
        /// 並び替え順
        /// </summary>
        public BECashFlowLayoutAndEditCondition.OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// 昇順・降順
        /// </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        #endregion

        #region メソッド

        #region パブリック

        /// <summary>
        /// エラーメッセージを取得する。
        /// </summary>
        /// <returns>エラーメッセージ。エラーが無い場合はString.Emptyを返す。</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティを検査する。
        /// </summary>
        /// <returns>True:正常、False:異常</returns>
        public bool Validate()
        {
            var errorMsg = new System.Text.StringBuilder();
            // Clearing the stored message first means a passing run erases the text left by an
            // earlier failing one.
            m_InvalidMessage = string.Empty;

            // Each check returns an empty string when it passes, so appending all three joins only
            // the failures, in the order ID, cash-flow header ID, sort order; any non-empty result
            // makes Validate return false.
            errorMsg.Append(this.ValidateId());
            errorMsg.Append(this.ValidateCashFlowHeaderId());
            errorMsg.Append(this.ValidateOrderByType());

            if (0 < errorMsg.Length)
            {
                m_InvalidMessage = errorMsg.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// オーバーライド。メンバ変数の値を新しいインスタンスにコピーする。
        /// </summary>
        /// <param name="obj">未使用</param>
        public void CopyTo(BECashFlowLayoutAndEditCondition obj)
        {
            // Only the base copy runs; no field of this class is copied in this method, so what
            // reaches obj rests on BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オーバーライド。自分自身の内容をコピーした新しいインスタンスを生成する。
        /// </summary>
        /// <returns>新しいインスタンス</returns>
        public new BECashFlowLayoutAndEditCondition Clone()
        {
            // The new modifier hides the base Clone to return the concrete type; the cast throws
            // InvalidCastException if base.Clone yields an object of another type.
            return ((BECashFlowLayoutAndEditCondition)(base.Clone()));
        }

        #endregion

        #region プライベート

        /// <summary>
        /// キャッシュ・フロー計算表ヘッダーＩＤを検査する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateId()
        {
            var result = string.Empty;

            try
            {
                // Unlike the header ID check, this runs whether or not Id was ever assigned, so an
                // untouched instance passes its default 0 to CheckGreater.
                EntityValidator.CheckGreater(this.Id, 0, "ID", null);
            }
            catch (TormetoBEException ex)
            {
                // The exception text is returned with two line breaks so it stays apart from the
                // messages Validate appends after it.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return result;
        }

        /// <summary>
        /// キャッシュフローヘッダーIDを検査する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateCashFlowHeaderId()
        {
            var result = string.Empty;

            // Zero is treated as not set, so the single header ID is checked only once it holds a
            // value.
            if (this.CashFlowHeaderId != 0)
            {
                try
                {
                    BECashFlowHeader.ValidateId(this.CashFlowHeaderId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    // A failing single value returns at once, so the list is not examined and at
                    // most one message comes from this method.
                    result = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return result;
                }
            }

            // An empty list, the default, means no list condition and nothing more to check.
            if (this.CashFlowHeaderIdCollection.Count == 0)
            {
                return result;
            }

            // FindIndex is used only for its early stop: the predicate returns true at the first
            // ID that fails, so in a three-item list whose second entry fails, the third is never
            // checked, result holds the second entry's message, and the returned index is
            // discarded.
            this.CashFlowHeaderIdCollection.FindIndex(
                delegate(int targetValue)
                {
                    try
                    {
                        BECashFlowHeader.ValidateId(targetValue, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        result = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }

                    return false;
                }
            );

            return result;
        }

        /// <summary>
        /// 並び替え順を検査する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateOrderByType()
        {
            var result = string.Empty;

            try
            {
                // The OrderBy setter stores any OrderByType value, including one cast from an
                // arbitrary integer, so this is the only place the sort item is checked.
                EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException ex)
            {
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return result;
        }

        #endregion

        #endregion
    }
}

/*
 * Describes a search filter for internal-transaction class names by ID and by InTranType, each as
 * a value, a list and an operator. It also holds a sort order, a sort direction and an area type
 * from IConditionAreaType. Assigning a value or a list fills in its operator only while that
 * operator is still None. Validate runs four private checks (ID, type, sort order, area type) and
 * joins the strings they return. The first two reuse BEInTranName's static rules and format
 * failures through MessageTool. The last two use the raw exception message followed by two line
 * breaks.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;
    using TORMETO.Acc.BusinessEntity.Interfaces;

    /// <summary>
    /// 内部取引区分名称の条件エンティティクラスです｡
    /// </summary>
    [Serializable()]
    public class BEInTranNameCondition : BusinessEntityBase, IConditionAreaType
    {
        /// <summary>
        /// 内部取引区分名称条件のOrderBy定義
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// なし
            /// </summary>
            None = 0,

            /// <summary>
            /// 内部取引区分
            /// </summary>
            InTranType = 1,
        }

        #region フィールド定義

        private int m_Id;
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;
        private List<int> m_IdCollection = new List<int>();
        /// <summary>
        /// new InTranType() yields the enum's zero value. As a field initializer it does not go
        /// through the setter, so InTranTypeOperator stays None.
        /// </summary>
        private InTranType m_InTranType = new InTranType();
        private WhereQueryOperator m_InTranTypeOperator = WhereQueryOperator.None;
        private List<InTranType> m_InTranTypeCollection = new List<InTranType>();
        /// <summary>
        /// Sorting defaults to InTranType rather than None, and the direction flag starts false.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.InTranType;
        private bool m_OrderByDirection;

        #endregion

        #region フィールド定義(プロパティに付随していないフィールド定義)

        /// <summary>
        /// Holds the joined text from the last Validate call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region プロパティ定義

        /// <summary>
        /// ＩＤを取得／設定します。
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set {
                m_Id = value;
                // The first assignment among Id, IdCollection and IdOperator decides the operator;
                // later value assignments leave it alone.
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// ＩＤ一覧を取得／設定します。
        /// </summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set {
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// ＩＤの検索条件演算子を取得／設定します。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// 内部取引区分を取得／設定します。
        /// </summary>
        public InTranType InTranType
        {
            get { return m_InTranType; }
            set {
                m_InTranType = value;
                // Follows the same rule for InTranType, tracked separately in InTranTypeOperator.
                if (m_InTranTypeOperator == WhereQueryOperator.None)
                {
                    m_InTranTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 内部取引区分一覧を取得／設定します。
        /// </summary>
        public List<InTranType> InTranTypeCollection
        {
            get { return m_InTranTypeCollection; }
            set {
                m_InTranTypeCollection = value;
                if (m_InTranTypeOperator == WhereQueryOperator.None)
                {
                    m_InTranTypeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 内部取引区分の検索条件演算子を取得／設定します。
        /// </summary>
        public WhereQueryOperator InTranTypeOperator
        {
            get { return m_InTranTypeOperator; }
            set { m_InTranTypeOperator = value; }
        }

        /// <summary>
        /// 並び替え順を取得／設定します。
        /// </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// 並び替え方向を取得／設定します。
        /// 並び替え対象フィールドが昇順の場合はＦａｌｓｅ、降順の場合はＴｒｕｅになります。
        /// </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// エンティティの情報が有効であるかを確認します｡
        /// </summary>
        /// <returns>有効性を表す値(True=可／False=無)</returns>
        public bool Validate()
        {
            StringBuilder invalidMessage = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // Each private check returns an empty string on success, so this order fixes only the
            // order of messages in the combined text.
            invalidMessage.Append(this.ValidateId());

            invalidMessage.Append(this.ValidateInTranType());

            invalidMessage.Append(this.ValidateOrderByType());

            invalidMessage.Append(ValidateAreaType());  // 領域区分

            if (invalidMessage.Length > 0)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// ＩＤ条件を検証します｡
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateId()
        {
            string errMsg = string.Empty;
            // Zero means no single ID was given, so the entity rule is skipped; any other value
            // must pass BEInTranName.ValidateId.
            if (this.Id != 0)
            {
                try
                {
                    BEInTranName.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException tormetoBEException)
                {
                    errMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                    // A bad single ID returns at once, so the list is not examined in that case.
                    return errMsg;
                }
            }
            if (this.IdCollection != null)
            {
                // FindIndex stops at the first element for which the delegate returns true, and
                // the delegate writes that element's message into the captured errMsg. For
                // example, with {2, 5}, 2 passes, 5 is above the bound 3, FindIndex returns 1 and
                // errMsg holds the message for 5. List elements of 0 are not skipped, unlike the
                // single Id.
                if (this.IdCollection.FindIndex(delegate(int id)
                {
                    try
                    {
                        BEInTranName.ValidateId(id, true, null);
                    }
                    catch (TormetoBEException tormetoBEException)
                    {
                        // List elements use the Individual formatter, while single values use the
                        // Single one.
                        errMsg = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEException);
                        return true;
                    }
                    return false;
                }) != -1)
                {
                    return errMsg;
                }
            }
            // Reached only when nothing failed, so it returns empty.
            return string.Empty;
        }

        /// <summary>
        /// 内部取引区分条件を検証します｡
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateInTranType()
        {
            string errMsg = string.Empty;
            try
            {
                // Unlike Id, the single InTranType is always checked, even when never assigned, so
                // its zero default passes only if it is a defined InTranType value.
                BEInTranName.ValidateInTranType(this.InTranType, true, null);
            }
            catch (TormetoBEException tormetoBEException)
            {
                errMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoBEException);
                return errMsg;
            }
            if (this.InTranTypeCollection != null)
            {
                if (this.InTranTypeCollection.FindIndex(delegate(InTranType inTranType)
                {
                    try
                    {
                        BEInTranName.ValidateInTranType(inTranType, true, null);
                    }
                    catch (TormetoBEException tormetoBEException)
                    {
                        // Stores the first bad element's message, found the same way as in the ID
                        // list.
                        errMsg = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEException);
                        return true;
                    }
                    return false;
                }) != -1)
                {
                    return errMsg;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 並び替え順条件を検証します｡
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateOrderByType()
        {
            string errMsg = string.Empty;
            try
            {
                // Checks only that OrderBy is a defined OrderByType member, so both None and
                // InTranType pass.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException tormetoBEException)
            {
                // Two line breaks follow the raw message; MessageTool is not used for this item.
                return tormetoBEException.Message + Environment.NewLine + Environment.NewLine;
            }
            return string.Empty;
        }

        /// <summary>
        /// 領域区分条件の検証を行います。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string ValidateAreaType()
        {
            string errMsg = string.Empty;
            try {
                // AreaType is an auto-property, so an unset condition is checked with the enum's
                // zero value.
                EntityValidator.CheckEnum(this.AreaType, typeof(AreaType), "領域区分", null);
            }
            catch (TormetoBEException tormetoBEException) {
                errMsg = tormetoBEException.Message + Environment.NewLine + Environment.NewLine;
                return errMsg;
            }

            return errMsg;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public BEInTranNameCondition()
        {
        }

        /// <summary>
        /// エンティティのＩＤを条件として初期化します。
        /// </summary>
        public BEInTranNameCondition(BEInTranName entityValue)
        {
            // Goes through the Id setter, so IdOperator becomes Equal; InTranType and the sort
            // settings keep their defaults.
            this.Id = entityValue.Id;
        }

        #endregion

        /// <summary>
        /// 無効時のメッセージを取得します。
        /// </summary>
        /// <returns>無効時のメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// ターゲットオブジェクトに自身をコピーします。
        /// </summary>
        /// <param name="obj">ターゲットオブジェクト</param>
        public void CopyTo(BEInTranNameCondition obj)
        {
            // Typed wrapper; copying is done by the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEInTranNameCondition Clone()
        {
            // The cast succeeds only while the base returns an instance of this class.
            return (BEInTranNameCondition)base.Clone();
        }

        #region IConditionAreaType メンバ

        /// <summary>
        /// 領域区分を取得／設定します。
        /// </summary>
        public AreaType AreaType { get; set; }

        #endregion
    }
}

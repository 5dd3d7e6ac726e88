/*
 * Holds the search conditions for document-link records. Each filterable field keeps a single
 * value, a list of values and a comparison operator. Setting the value or the list fills in that
 * operator, as Equal or In, only while it is still None. Validate runs one check for each of ID,
 * link type, link key, URL, sort order and detail key, and joins the messages they return. Any
 * non-empty result makes it return false and keeps the text for GetInvalidMessage. The field
 * checks reuse BEEDocLink's static validators and turn a caught TormetoBEException into condition
 * text through MessageTool. UpdateTime and its list are stored here but are not checked by
 * Validate.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部リンク 検索条件クラス
    /// </summary>
    [Serializable]
    public class BEEDocLinkCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region 列挙体定義

        /// <summary>
        /// 並び替え順
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 指定なし
            /// </summary>
            None,
            /// <summary>
            /// 種別
            /// </summary>
            LinkType,
            /// <summary>
            /// This alias has the same underlying value as LinkType (1). Comparisons and the enum
            /// check in ValidateOrderByType therefore cannot tell the two names apart.
            /// </summary>
            LinkTypeLinkIdUrl = LinkType,
        }

        #endregion

        #region メンバー変数定義

        /// <summary>
        /// ID
        /// </summary>
        private Int32 m_Id;

        /// <summary>
        /// IDの比較演算子
        /// </summary>
        private WhereQueryOperator m_IdOperator;

        /// <summary>
        /// IDの複数検索条件
        /// </summary>
        private List<Int32> m_IdCollection = new List<Int32>();

        /// <summary>
        /// 種別
        /// </summary>
        private EDocLinkType m_LinkType;

        /// <summary>
        /// 種別の比較演算子
        /// </summary>
        private WhereQueryOperator m_LinkTypeOperator;

        /// <summary>
        /// 種別の複数検索条件
        /// </summary>
        private List<EDocLinkType> m_LinkTypeCollection = new List<EDocLinkType>();
        
        /// <summary>
        ///  紐付キー
        /// </summary>
        private int m_LinkId;

        /// <summary>
        /// 紐付キーの比較演算子
        /// </summary>
        private WhereQueryOperator m_LinkIdOperator;

        /// <summary>
        /// 紐付キーの複数検索条件
        /// </summary>
        private List<int> m_LinkIdCollection = new List<int>();

        /// <summary>
        ///  URL
        /// </summary>
        private string m_URL;

        /// <summary>
        /// URLの比較演算子
        /// </summary>
        private WhereQueryOperator m_URLOperator;

        /// <summary>
        ///  更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 更新日付時間の比較演算子
        /// </summary>
        private WhereQueryOperator m_UpdateTimeOperator;

        /// <summary>
        /// 更新日付時間の複数検索条件
        /// </summary>
        private List<DateTime> m_UpdateTimeCollection = new List<DateTime>();

        /// <summary>
        /// 並び替え順
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.LinkType;

        /// <summary>
        /// 並び替え方向
        /// </summary>
        private Boolean m_OrderByDirection = true;

        /// <summary>
        /// Invalidメッセージ
        /// </summary>
        private String m_InvalidMessage = string.Empty;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEEDocLinkCondition()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="entityValue">ビジネスエンティティ</param>
        public BEEDocLinkCondition(BEEDocLink entityValue)
        {
            // Only the ID is copied from the entity. Going through the Id setter also sets
            // IdOperator to Equal, and every other field keeps its default.
            this.Id = entityValue.Id;
        }

        #endregion

        #region プロパティ定義

        /// <summary>
        /// ID
        /// </summary>
        public Int32 Id
        {
            get { return m_Id; }
            // The operator is filled in only while it is None. If IdCollection is assigned first,
            // the operator becomes In and a later Id assignment leaves it as In. An operator set
            // explicitly beforehand is never overwritten.
            set
            {
                m_Id = value;
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// ID複数検索条件
        /// </summary>
        public List<Int32> IdCollection
        {
            get { return m_IdCollection; }
            // A null list is accepted here. ValidateId treats a null list as having no list
            // conditions.
            set
            {
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// IDの比較演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// 種別
        /// </summary>
        public EDocLinkType LinkType
        {
            get { return m_LinkType; }
            set
            {
                m_LinkType = value;
                if (m_LinkTypeOperator == WhereQueryOperator.None)
                {
                    m_LinkTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 種別複数検索条件
        /// </summary>
        public List<EDocLinkType> LinkTypeCollection
        {
            get { return m_LinkTypeCollection; }
            set
            {
                m_LinkTypeCollection = value;
                if (m_LinkTypeOperator == WhereQueryOperator.None)
                {
                    m_LinkTypeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 種別の比較演算子
        /// </summary>
        public WhereQueryOperator LinkTypeOperator
        {
            get { return m_LinkTypeOperator; }
            set { m_LinkTypeOperator = value; }
        }

        /// <summary>
        /// 紐付キー
        /// </summary>
        public int LinkId
        {
            get { return m_LinkId; }
            set
            {
                m_LinkId = value;
                if (m_LinkIdOperator == WhereQueryOperator.None)
                {
                    m_LinkIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 紐付キー複数検索条件
        /// </summary>
        public List<int> LinkIdCollection
        {
            get { return m_LinkIdCollection; }
            set
            {
                m_LinkIdCollection = value;
                if (m_LinkIdOperator == WhereQueryOperator.None)
                {
                    m_LinkIdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 紐付キーの比較演算子
        /// </summary>
        public WhereQueryOperator LinkIdOperator
        {
            get { return m_LinkIdOperator; }
            set { m_LinkIdOperator = value; }
        }

        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            // Null is read back as an empty string, so ValidateURL's IsNullOrEmpty test skips a
            // URL that was never set.
            get { return m_URL ?? string.Empty; }
            set
            {
                m_URL = value;
                if (m_URLOperator == WhereQueryOperator.None)
                {
                    m_URLOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// URLの比較演算子
        /// </summary>
        public WhereQueryOperator URLOperator
        {
            get { return m_URLOperator; }
            set { m_URLOperator = value; }
        }

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                m_UpdateTime = value;
                if (m_UpdateTimeOperator == WhereQueryOperator.None)
                {
                    m_UpdateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 更新日付時間複数検索条件
        /// </summary>
        public List<DateTime> UpdateTimeCollection
        {
            get { return m_UpdateTimeCollection; }
            set
            {
                m_UpdateTimeCollection = value;
                if (m_UpdateTimeOperator == WhereQueryOperator.None)
                {
                    m_UpdateTimeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 更新日付時間の比較演算子
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }

        /// <summary>
        /// 並び替え順
        /// </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// 並び替え方向(
        /// True:昇順/False:降順)
        /// </summary>
        public Boolean OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        /// <summary>
        /// 紐付キー
        /// </summary>
        public int LinkDetailId
        {
            // Same pattern as the other fields, but the operator is the auto-property
            // LinkDetailIdOperator. That property also starts as None, so the first assignment of
            // a value or list decides it.
            get { return m_LinkDetailId; }
            set
            {
                m_LinkDetailId = value;
                if (this.LinkDetailIdOperator == WhereQueryOperator.None)
                {
                    this.LinkDetailIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        private int m_LinkDetailId;

        /// <summary>
        /// 紐付キー
        /// </summary>
        public List<int> LinkDetailIdCollection
        {
            get { return m_LinkDetailIdCollection; }
            // Assigning a list sets LinkDetailIdOperator to In only if nothing has set it yet. If
            // LinkDetailId was assigned first, the operator stays Equal.
            set
            {
                m_LinkDetailIdCollection = value;
                if (this.LinkDetailIdOperator == WhereQueryOperator.None)
                {
                    this.LinkDetailIdOperator = WhereQueryOperator.In;
                }
            }
        }
        private List<int> m_LinkDetailIdCollection = new List<int>();

        public WhereQueryOperator LinkDetailIdOperator { get; set; }
        #endregion

        #region Invalidメッセージ取得メソッド

        /// <summary>
        /// Invalidメッセージから取得します。
        /// </summary>
        /// <returns>文字列</returns>
        public new String GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate call. It is empty before the
            // first call and after a call that passed.
            return m_InvalidMessage;
        }
        #endregion

        #region CopyToメソッド

        /// <summary>
        /// 自クラスのインスタンスで持つプロパティを指定されたクラスのインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">コピー先のクラスのインスタンス</param>
        public new void CopyTo(BEEDocLinkCondition obj)
        {
            // Copying is left entirely to the base class implementation. This method only narrows
            // the parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEEDocLinkCondition Clone()
        {
            // The base clone is cast back, so the result must be a BEEDocLinkCondition instance
            // created by the base class.
            return (BEEDocLinkCondition)base.Clone();
        }
        #endregion

        #region Validateメソッド

        /// <summary>
        /// インスタンス変数の値が正しいかどうかを検証し、Invalidメッセージへ格納します。
        /// </summary>
        /// <returns>検証結果(True:正しい値／False:正しくない値)</returns>
        public Boolean Validate()
        {
            StringBuilder message = new StringBuilder();
            // Clearing the stored message first stops errors from an earlier call surviving a call
            // that now passes.
            m_InvalidMessage = string.Empty;

            // Each field check returns an empty string on success. The order of these appends is
            // the order of messages in the final text, and every check runs even after one fails.
            message.Append(ValidateId());
            message.Append(ValidateLinkType());
            message.Append(ValidateLinkId());
            message.Append(ValidateURL());
            message.Append(ValidateOrderByType());
            message.Append(ValidateLinkDetailId());

            //エラーチェック
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// ID
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        private String ValidateId()
        {
            String invalidMessage = string.Empty;
            // An Id of 0 is treated as "not set", so the single-value check is skipped and only
            // the list is examined.
            if (this.Id != 0)
            {
                try
                {
                    BEEDocLink.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException ex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invalidMessage;
                }
            }

            if (this.IdCollection == null)
            {
                return string.Empty;
            }

            // FindIndex stops at the first element whose validation throws. The lambda writes that
            // element's message into the captured invalidMessage and returns true. For a list {5,
            // -1, -2}, if -1 fails, the scan stops at index 1 and only that message is returned.
            if (this.IdCollection.FindIndex(delegate(Int32 id)
                {
                    try
                    {
                        BEEDocLink.ValidateId(id, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }

                    return false;
                }) != -1)
            {
                return invalidMessage;
            }
            return string.Empty;
        }

        /// <summary>
        /// 種別
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        private String ValidateLinkType()
        {
            String invalidMessage = string.Empty;

            // EDocLinkType.All acts as "no filter", so it is not passed to the entity's type
            // check.
            if (this.LinkType != EDocLinkType.All)
            {
                try
                {
                    BEEDocLink.ValidateLinkType(this.LinkType, true, null);
                }
                catch (TormetoBEException ex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invalidMessage;
                }
            }

            if (this.LinkTypeCollection == null)
            {
                return string.Empty;
            }

            // Each listed type is checked one by one, and the first one whose validation throws
            // ends the scan with an individual message. The stored LinkTypeOperator is not
            // consulted here.
            if (this.LinkTypeCollection.FindIndex(delegate(EDocLinkType type)
                {
                    try
                    {
                        BEEDocLink.ValidateLinkType(type, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }

                    return false;
                }) != -1)
            {
                return invalidMessage;
            }
            return string.Empty;
        }

        /// <summary>
        /// 紐付キー
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        private String ValidateLinkId()
        {
            String invalidMessage = string.Empty;
            // A link key of 0 means "not set" and skips the single-value check. A non-zero key is
            // checked with the entity's rules.
            if (this.LinkId != 0)
            {
                try
                {
                    BEEDocLink.ValidateLinkId(this.LinkId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invalidMessage;
                }
            }

            if (this.LinkIdCollection == null)
            {
                return string.Empty;
            }

            // Scans the key list the same way as the ID list. Only the first failing element
            // produces a message.
            if (this.LinkIdCollection.FindIndex(delegate(int id)
                {
                    try
                    {
                        BEEDocLink.ValidateLinkId(id, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        invalidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }

                    return false;
                }) != -1)
            {
                return invalidMessage;
            }
            return string.Empty;
        }

        /// <summary>
        /// 紐付キー
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        private String ValidateLinkDetailId()
        {
            try
            {
                // Unlike the other fields, this one has no "not set" guard. The detail key is
                // passed to the entity's check even when it still holds the default 0.
                BEEDocLink.ValidateLinkDetailId(LinkDetailId, true, null);
            }
            catch (TormetoBEException ex)
            {
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }
            // The list check is handed to ConditionValidator with a lambda that calls the same
            // static validator for each element. Whatever string it returns becomes this field's
            // result.
            return ConditionValidator.ValidateCollection(LinkDetailIdCollection, id => BEEDocLink.ValidateLinkDetailId(id, true, null));
        }

        /// <summary>
        /// URL
        ///     Browsableが「No」であった場合には、
        ///     検索条件のチェックは行わない。
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        private String ValidateURL()
        {
            String invalidMessage = string.Empty;
            // Only a non-empty URL is checked, and there is no URL list to examine.
            if (!String.IsNullOrEmpty(this.URL))
            {
                try
                {
                    BEEDocLink.ValidateURL(this.URL, true, null);
                }
                catch (TormetoBEException ex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invalidMessage;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 並び替え順
        ///     Browsableが「No」であった場合には、
        ///     検索条件のチェックは行わない。
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        private String ValidateOrderByType()
        {
            String invalidMessage = string.Empty;

            try
            {
                // OrderBy must be a defined OrderByType value. A value cast from an undefined
                // number fails this check.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException ex)
            {
                // Unlike the other checks, this message is built directly from the exception text
                // with two line breaks rather than through MessageTool.
                return ex.Message + System.Environment.NewLine + System.Environment.NewLine;
            }

            return string.Empty;
        }
        #endregion
    }
}

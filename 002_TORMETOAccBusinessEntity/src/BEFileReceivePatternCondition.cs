/*
 * Holds the search conditions for file receive patterns: ID, type and name. Each has a single
 * value, a list and an operator that is filled in with Equal or In only while it is still None.
 * Sorting defaults to the name, ascending. Validate runs the ID, type, name and sort-order checks
 * in that order and joins their messages. Any non-empty text makes it return false and is kept for
 * GetInvalidMessage. The field checks reuse BEFileReceivePattern's static validators and convert a
 * caught TormetoBEException into condition text through MessageTool.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// ファイル受入パターン 検索条件クラス
    /// </summary>
    [Serializable()]
    public class BEFileReceivePatternCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region 列挙体定義

        /// <summary>
        /// 並び替え順
        /// </summary>
        public enum OrderByType
        {
            /// <summary>指定なし</summary>
            None,
            /// <summary>名称</summary>
            Name,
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
        /// 種類
        /// </summary>
        private ReceiveType m_Type;

        /// <summary>
        /// 種類の比較演算子
        /// </summary>
        private WhereQueryOperator m_TypeOperator;

        /// <summary>
        /// 種類の複数検索条件
        /// </summary>
        private List<ReceiveType> m_TypeCollection = new List<ReceiveType>();

        /// <summary>
        /// 名称
        /// </summary>
        private String m_Name;
        /// <summary>
        /// 名称の比較演算子
        /// </summary>
        private WhereQueryOperator m_NameOperator;
        /// <summary>
        /// 名称の複数検索条件
        /// </summary>
        private List<String> m_NameCollection = new List<String>();

        /// <summary>
        /// 並び替え順
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Name;

        /// <summary>
        /// 並び替え方向
        /// </summary>
        private Boolean m_OrderByDirection = true;

        /// <summary>
        /// Invalidメッセージ
        /// </summary>
        private String m_InvalidMessage = string.Empty;
        #endregion

        #region プロパティ定義

        /// <summary>
        /// ID
        /// </summary>
        public Int32 Id
        {
            get { return this.m_Id; }
            // Assigning an ID sets the operator to Equal only if nothing has set it yet. Assigning
            // IdCollection first leaves the operator as In.
            set
            {
                this.m_Id = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// ID複数検索条件
        /// </summary>
        public List<Int32> IdCollection
        {
            get { return this.m_IdCollection; }
            // A null list is accepted. ValidateId then skips the list check.
            set
            {
                this.m_IdCollection = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// IDの比較演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }

        /// <summary>
        /// 種類
        /// </summary>
        public ReceiveType Type
        {
            get { return this.m_Type; }
            set
            {
                // Equal is chosen only while the type operator is still None, so an earlier
                // TypeCollection assignment keeps it as In.
                this.m_Type = value;
                if (this.m_TypeOperator == WhereQueryOperator.None)
                {
                    this.m_TypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 種類複数検索条件
        /// </summary>
        public List<ReceiveType> TypeCollection
        {
            get { return this.m_TypeCollection; }
            set
            {
                // Filling TypeCollection sets the operator to In if none is chosen yet. Validate
                // does not examine this list.
                this.m_TypeCollection = value;
                if (this.m_TypeOperator == WhereQueryOperator.None)
                {
                    this.m_TypeOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 種類の比較演算子
        /// </summary>
        public WhereQueryOperator TypeOperator
        {
            get { return this.m_TypeOperator; }
            set { this.m_TypeOperator = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public String Name
        {
            // Null is read back as empty, which lets ValidateName skip an unset name.
            get { return this.m_Name ?? string.Empty; }
            set
            {
                this.m_Name = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 名称複数検索条件
        /// </summary>
        public List<String> NameCollection
        {
            get { return this.m_NameCollection; }
            set
            {
                // Assigning the list picks In unless a name or an explicit operator has already
                // set the operator.
                this.m_NameCollection = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 名称の比較演算子
        /// </summary>
        public WhereQueryOperator NameOperator
        {
            get { return this.m_NameOperator; }
            set { this.m_NameOperator = value; }
        }
        /// <summary>
        /// 並び替え順
        /// </summary>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }
        /// <summary>
        /// 並び替え方向(True:昇順/False:降順)
        /// </summary>
        public Boolean OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }
        #endregion

        #region バリデートメソッド
        /// <summary>
        /// インスタンス変数の値が正しいかどうかを検証し、Invalidメッセージへ格納します。
        /// </summary>
        /// <returns>検証結果(True:正しい値／False:正しくない値)</returns>
        public Boolean Validate()
        {
            StringBuilder message = new StringBuilder();
            // Clearing first stops an earlier failure's text from surviving a passing call.
            this.m_InvalidMessage = string.Empty;

            // Each check returns empty text on success. All four always run, and their messages
            // appear in this order.
            message.Append(this.ValidateId());
            message.Append(this.ValidateType());
            message.Append(this.ValidateName());
            message.Append(this.ValidateOrderByType());

            //エラーチェック
            if (0 < message.Length)
            {
                this.m_InvalidMessage = message.ToString();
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
            // An ID of 0 means "not set" and skips the single-value check.
            if (this.Id != 0)
            {
                try
                {
                    BEFileReceivePattern.ValidateId(this.Id, true, null);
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

            // FindIndex stops at the first ID whose validation throws. The captured invalidMessage
            // holds only that element's message.
            if (this.IdCollection.FindIndex(delegate(Int32 id)
            {
                try
                {
                    BEFileReceivePattern.ValidateId(id, true, null);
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
        /// 種類
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        private String ValidateType()
        {
            String invalidMessage = string.Empty;
            try
            {
                // There is no "not set" guard here. The type is checked even when it still holds
                // the enum's zero value, and TypeCollection is not checked.
                BEFileReceivePattern.ValidateType(this.Type, true, null);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                return invalidMessage;
            }

            return string.Empty;
        }

        /// <summary>
        /// 名称
        ///     Browsableが「No」であった場合には、
        ///     検索条件のチェックは行わない。
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        private String ValidateName()
        {
            String invalidMessage = string.Empty;
            // Only a non-empty name is passed to the entity's name rules, which include the
            // 40-character limit.
            if (!String.IsNullOrEmpty(this.Name))
            {
                try
                {
                    BEFileReceivePattern.ValidateName(this.Name, true, null);
                }
                catch (TormetoBEException ex)
                {
                    invalidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invalidMessage;
                }
            }

            if (this.NameCollection == null)
            {
                return string.Empty;
            }

            // Each listed name is checked in turn. A null element reaches ValidateName, whose null
            // check fails first, and the first failing element ends the scan.
            if (this.NameCollection.FindIndex(delegate(String name)
            {
                try
                {
                    BEFileReceivePattern.ValidateName(name, true, null);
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
                // OrderBy must be a defined OrderByType value. None and Name both pass.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException ex)
            {
                // This message comes straight from the exception text plus two line breaks, not
                // through MessageTool.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEFileReceivePatternCondition()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="entityValue">ビジネスエンティティ</param>
        public BEFileReceivePatternCondition(BEFileReceivePattern entityValue)
        {
            // Only the ID is taken from the entity. The Id setter also sets IdOperator to Equal.
            this.Id = entityValue.Id;
        }

        #endregion
        #region Invalidメッセージ取得メソッド

        /// <summary>
        /// Invalidメッセージから取得します。
        /// </summary>
        /// <returns>文字列</returns>
        public new String GetInvalidMessage()
        {
            // Returns the text from the latest Validate call, empty before the first call or after
            // a pass.
            return this.m_InvalidMessage;
        }
        #endregion

        #region CopyToメソッド

        /// <summary>
        /// 自クラスのインスタンスで持つプロパティを指定されたクラスのインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">コピー先のクラスのインスタンス</param>
        public new void CopyTo(BEFileReceivePatternCondition obj)
        {
            // Copying is done entirely by the base class implementation.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEFileReceivePatternCondition Clone()
        {
            // The base clone is cast back to this condition type.
            return (BEFileReceivePatternCondition)base.Clone();
        }
        #endregion
    }
}

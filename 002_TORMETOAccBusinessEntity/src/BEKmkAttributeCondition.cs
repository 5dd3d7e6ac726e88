/*
 * Carries search criteria for account-subject attribute records. For product type, link number,
 * group name and pattern it keeps a single value, a list of values, and a WhereQueryOperator
 * saying which of the two applies, plus sort settings and a cache flag. The value and list setters
 * pick the operator only while it is still zero, so whichever is assigned first wins unless the
 * operator property is set directly. Validate checks the single values and the list elements with
 * BEKmkAttribute's static validators and turns each failure into text through MessageTool. It then
 * stores the combined text for GetInvalidMessage.
 */
using System;
using System.Text;

using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEConditionクラスは自動生成されます。
    /// </summary>
    [Serializable]
    public class BEKmkAttributeCondition : BusinessEntityBase
    {
        #region フィールド

        private NpcProductType m_ProductType;
        /// <summary>
        /// Product type starts with no condition, like the other operators; the first setter called
        /// picks EqualSingle or Collection.
        /// </summary>
        private WhereQueryOperator m_ProductTypeOperator = WhereQueryOperator.None;
        private int m_LinkNumber;
        /// <summary>
        /// Starts at the enum's zero value like the other operators. The LinkNumber or
        /// LinkNumberCollection setter assigns it on first use.
        /// </summary>
        private WhereQueryOperator m_LinkNumberOperator;
        private string m_GroupName;
        private WhereQueryOperator m_GroupNameOperator;
        private int m_Pattern;
        private WhereQueryOperator m_PatternOperator;
        /// <summary>
        /// Defaults to true. This class only stores the flag, so its effect rests with whatever
        /// reads the condition.
        /// </summary>
        private bool m_ByCache = true;
        /// <summary>
        /// The lists start empty, but their setters accept null. The link-number and group-name
        /// validators treat a null list as no list.
        /// </summary>
        private List<NpcProductType> m_ProductTypeCollection = new List<NpcProductType>();
        private List<int> m_LinkNumberCollection = new List<int>();
        private List<string> m_GroupNameCollection = new List<string>();
        private List<int> m_PatternCollection = new List<int>();
        private OrderByType m_OrderBy = OrderByType.OrderNumber;
        private bool m_OrderByDirection = true;

        private string m_InvalidMessage = string.Empty;

        #endregion

        /// <summary>
        ///  キャッシュ利用可否
        ///  他マスタで利用する時にtrueにして他マスタ側へ
        /// </summary>
        public bool ByCache
        {
            get { return m_ByCache; }
            set { m_ByCache = value; }
        }

        /// <summary>
        /// プロパティの入力検証
        /// </summary>
        /// <returns>検証結果</returns>
        public bool Validate()
        {
            // Each private validator returns an empty string on success or formatted error text on
            // failure, so the combined text is empty exactly when every criterion passed. All five
            // always run.
            StringBuilder msg = new StringBuilder();
            m_InvalidMessage = string.Empty;

            //項目毎に可変言語のValidateを呼ぶ
            msg.Append(this.ValidateProductType());
            msg.Append(this.ValidateLinkNumber());
            msg.Append(this.ValidateGroupName());
            msg.Append(this.ValidatePattern());
            msg.Append(this.ValidateOrderByType());


            if (msg.Length > 0)
            {
                m_InvalidMessage = msg.ToString();
                return false;
            }

            return true;
        }
        /// <summary>
        /// 製品種別(可変言語)整合性チェック。
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateProductType()
        {
            // One lambda serves both the single value and each list element. It passes
            // throwOnError true and a null tag, so failures arrive as exceptions.
            Action<NpcProductType> validate = productType =>
            {
                BEKmkAttribute.ValidateProductType(productType, true, null);
            };

            // Unlike link number and pattern, the single product type is always checked, even when
            // it was never set. A failure here returns at once, and the list is not examined.
            try
            {
                // YOSO-EN-06-3 単体整合性チェック
                validate(this.ProductType);
            }
            catch (TormetoBEException e)
            {
                // YOSO-EN-07-3 単体エラーメッセージ表示
                return MessageTool.CreateConditionErrorMessageSingle(e);
            }

            // YOSO-EN-06-4	コレクション整合性チェック
            // YOSO-EN-20-1	コレクション型整合性チェック
            // YOSO-EN-21-1単体整合性チェック
            return ConditionValidator.ValidateCollection<NpcProductType>(this.ProductTypeCollection, validate);
        }

        /// <summary>
        /// 連結番号(可変言語)整合性チェック。
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateLinkNumber()
        {
            string errMessage = string.Empty;

            // Zero counts as no single value, so an unset LinkNumber is skipped instead of failing
            // the six-digit range check.
            if (LinkNumber !=0)
            {
                try
                {
                    // YOSO-EN-06-3 単体整合性チェック
                    BEKmkAttribute.ValidateLinkNumber(LinkNumber, true, null);
                }
                catch (TormetoBEException err)
                {
                    // YOSO-EN-07-3 単体エラーメッセージ表示
                    errMessage = MessageTool.CreateConditionErrorMessageSingle(err);
                    return errMessage;
                }
            }

            // YOSO-EN-06-4	コレクション整合性チェック
            // YOSO-EN-20-1	コレクション型整合性チェック
            if (null == LinkNumberCollection)
            {
                return string.Empty;
            }
            // FindIndex stops at the first element whose check throws, and the closure stores that
            // element's message in errMessage. A result other than -1 returns that message.
            // Example: for [123456, 5], the first element passes, 5 fails the lower bound of
            // 100000, and its message is returned.
            if (LinkNumberCollection.FindIndex(
                                delegate(int linkNumber)
                                {
                                    // YOSO-EN-21-1単体整合性チェック
                                    try
                                    {
                                        BEKmkAttribute.ValidateLinkNumber(linkNumber, true, null);
                                    }
                                    catch (TormetoBEException e)
                                    {
                                        // YOSO-EN-22-1列番号付き単体メッセージ表示
                                        errMessage = MessageTool.CreateConditionErrorMessageIndividual(e);
                                        return true;
                                    }
                                    return false;
                                }) != -1)
            {
                return errMessage;
            }
            return string.Empty;
        }

        /// <summary>
        /// 属性グループ名称(可変言語)整合性チェック。
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateGroupName()
        {
            string errMessage = string.Empty;
            
            // Null and empty single values are skipped here. The same values inside
            // GroupNameCollection are still checked, and they fail
            // BEKmkAttribute.ValidateGroupName's null and empty checks.
            if (GroupName != null && GroupName !=string.Empty)
            {
                try
                {
                    // YOSO-EN-06-3 単体整合性チェック
                    BEKmkAttribute.ValidateGroupName(GroupName, true, null);
                }
                catch (TormetoBEException err)
                {
                    // YOSO-EN-07-3 単体エラーメッセージ表示
                    errMessage = MessageTool.CreateConditionErrorMessageSingle(err);
                    return errMessage;
                }
            }
            
            // YOSO-EN-06-4	コレクション整合性チェック
            // YOSO-EN-20-1	コレクション型整合性チェック
            if (null == GroupNameCollection)
            {
                return string.Empty;
            }
            if (GroupNameCollection.FindIndex(
                                delegate(string groupName)
                                {
                                    // YOSO-EN-21-1単体整合性チェック
                                    try
                                    {
                                        BEKmkAttribute.ValidateGroupName(groupName, true, null);
                                    }
                                    catch (TormetoBEException e)
                                    {
                                        // YOSO-EN-22-1列番号付き単体メッセージ表示
                                        errMessage = MessageTool.CreateConditionErrorMessageIndividual(e);
                                        return true;
                                    }
                                    return false;
                                }) != -1)
            {
                return errMessage;
            }
            return string.Empty;
        }

        /// <summary>
        /// データパターン(可変言語)整合性チェック。
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidatePattern()
        {
            Action<int> validate = pattern =>
            {
                BEKmkAttribute.ValidatePattern(pattern, true, null);
            };

            // Zero means no single pattern and is skipped. The list is checked in either case,
            // using the same lambda.
            if (Pattern !=0)
            {
                try
                {
                    // YOSO-EN-06-3 単体整合性チェック
                    validate(this.Pattern);
                }
                catch (TormetoBEException e)
                {
                    // YOSO-EN-07-3 単体エラーメッセージ表示
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }

            // YOSO-EN-06-4	コレクション整合性チェック
            // YOSO-EN-20-1	コレクション型整合性チェック
            // YOSO-EN-21-1	単体整合性チェック
             return ConditionValidator.ValidateCollection<int>(this.PatternCollection, validate);
        }

        /// <summary>
        /// 並び替え順チェック。
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateOrderByType()
        {
            try
            {
                // Only this check formats its message from the exception text instead of through
                // MessageTool.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException e)
            {
                return e.Message + Environment.NewLine + Environment.NewLine;
            }
            return string.Empty;
        }

        #region プロパティ

        /// <summary>
        /// [PDCTYPF] 製品種別
        /// </summary>
        public NpcProductType ProductType
        {
            get { return m_ProductType; }
            set
            {
                m_ProductType = value;
                // The operator is fixed only while it is still zero. Assigning
                // ProductTypeCollection and then ProductType leaves the operator at Collection.
                // Assigning ProductTypeOperator directly overrides either choice, and the other
                // three criteria follow the same rule.
                if (this.m_ProductTypeOperator == 0)
                {
                    this.m_ProductTypeOperator = WhereQueryOperator.EqualSingle;
                }
            }
        }

        /// <summary>
        /// [PDCTYPF] 列挙型複数
        /// </summary>
        public List<NpcProductType> ProductTypeCollection
        {
            get { return m_ProductTypeCollection; }
            set
            {
                m_ProductTypeCollection = value;
                if (this.m_ProductTypeOperator == 0)
                {
                    this.m_ProductTypeOperator = WhereQueryOperator.Collection;
                }
            }
        }

        /// <summary>
        /// [PDCTYPF] 製品種別の条件演算子
        /// </summary>
        public WhereQueryOperator ProductTypeOperator
        {
            get { return m_ProductTypeOperator; }
            set { m_ProductTypeOperator = value; }
        }

        /// <summary>
        /// [PLNMB6F] 連結番号
        /// </summary>
        public int LinkNumber
        {
            get { return m_LinkNumber; }
            set
            {
                m_LinkNumber = value;
                if (this.m_LinkNumberOperator == 0)
                {
                    this.m_LinkNumberOperator = WhereQueryOperator.EqualSingle;
                }
            }
        }

        /// <summary>
        /// [PLNMB6F] 数値型複数
        /// </summary>
        public List<int> LinkNumberCollection
        {
            get { return m_LinkNumberCollection; }
            set
            {
                m_LinkNumberCollection = value;
                if (this.m_LinkNumberOperator == 0)
                {
                    this.m_LinkNumberOperator = WhereQueryOperator.Collection;
                }
            }
        }

        /// <summary>
        /// [PLNMB6F] 連結番号の条件演算子
        /// </summary>
        public WhereQueryOperator LinkNumberOperator
        {
            get { return m_LinkNumberOperator; }
            set { m_LinkNumberOperator = value; }
        }

        /// <summary>
        /// [PGRPNMV] 属性グループ名称
        /// </summary>
        public string GroupName
        {
            // Returns empty for a null field, so readers never see null, while the setter stores
            // null exactly as given.
            get { return m_GroupName ?? string.Empty; }
            set
            {
                m_GroupName = value;
                if (this.m_GroupNameOperator == 0)
                {
                    this.m_GroupNameOperator = WhereQueryOperator.EqualSingle;
                }
            }
        }

        /// <summary>
        /// [PGRPNMV] 文字列型複数
        /// </summary>
        public List<string> GroupNameCollection
        {
            get { return m_GroupNameCollection; }
            set
            {
                m_GroupNameCollection = value;
                if (this.m_GroupNameOperator == 0)
                {
                    this.m_GroupNameOperator = WhereQueryOperator.Collection;
                }
            }
        }

        /// <summary>
        /// [PGRPNMV] 属性グループ名称の条件演算子
        /// </summary>
        public WhereQueryOperator GroupNameOperator
        {
            get { return m_GroupNameOperator; }
            set { m_GroupNameOperator = value; }
        }

        /// <summary>
        /// [PDTPATNF] データパターン
        /// </summary>
        public int Pattern
        {
            get { return m_Pattern; }
            set
            {
                m_Pattern = value;
                if (this.m_PatternOperator == 0)
                {
                    this.m_PatternOperator = WhereQueryOperator.EqualSingle;
                }
            }
        }

        /// <summary>
        /// [PDTPATNF] 数値型複数
        /// </summary>
        public List<int> PatternCollection
        {
            get { return m_PatternCollection; }
            set
            {
                m_PatternCollection = value;
                if (this.m_PatternOperator == 0)
                {
                    this.m_PatternOperator = WhereQueryOperator.Collection;
                }
            }
        }

        /// <summary>
        /// [PDTPATNF] データパターンの条件演算子
        /// </summary>
        public WhereQueryOperator PatternOperator
        {
            get { return m_PatternOperator; }
            set { m_PatternOperator = value; }
        }

        /// <summary> 並び替え </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary> 並び替え順が昇順か降順か </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }


        #endregion

        /// <summary>
        /// Validateで発生したメッセージを返す
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        #region Enum

        /// <summary>
        /// 並び替えタイプ
        /// </summary>
        public enum OrderByType
        {
            None = 0,
            /// <summary>
            /// Implicitly numbered 1, following None at 0. ValidateOrderByType checks OrderBy
            /// against these members.
            /// </summary>
            OrderNumber
        }
        #endregion
        #region オブジェクトコピー

        /// <summary>
        /// オブジェクトの内容を指定されたオブジェクトにコピー
        /// </summary>
        /// <param name="obj">変更先オブジェクト</param>
        public void CopyTo(BEKmkAttributeCondition obj)
        {
            // Typed wrappers over BusinessEntityBase's copy and clone. The base class alone
            // decides which fields are carried over.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <returns>複製オブジェクト</returns>
        new public BEKmkAttributeCondition Clone()
        {
            return (BEKmkAttributeCondition)base.Clone();
        }

        #endregion
    }
}

/*
 * Search condition for external master relational settings. The setters for Id, IdCollection,
 * ExternalMasterType and UpdateTime also pick a default WhereQueryOperator while the matching
 * operator is still Empty. Id and ExternalMasterType get Equal, and IdCollection gets In. Id and
 * IdCollection share m_IdOperator, so whichever of them is assigned first fixes it. Validate joins
 * four checks (Id, ExternalMasterType, element conditions, OrderBy); each returns an empty string
 * or an error text. Id 0 and ExternalMasterType.None count as unspecified and are skipped; other
 * values go through the entity's static validators.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEExternalMasterRelationalSetting の検索条件を扱うエンティティ
    /// </summary>
    [Serializable]
    public class BEExternalMasterRelationalSettingCondition : BusinessEntityBase
    {
        /// <summary>
        /// ID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// ID の演算子
        /// </summary>
        private WhereQueryOperator m_IdOperator;

        /// <summary>
        /// 外部マスター区分
        /// </summary>
        private ExternalMasterType m_ExternalMasterType;

        /// <summary>
        /// 外部マスター区分 の演算子
        /// </summary>
        private WhereQueryOperator m_ExternalMasterTypeOperator;

        /// <summary>
        /// 要素の一覧
        /// </summary>
        public List<BEExternalMasterRelationalSettingElementCondition> ElementConditionCollection { get; set; } = new List<BEExternalMasterRelationalSettingElementCondition>();

        /// <summary>
        /// 更新時刻
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 更新時刻 の演算子
        /// </summary>
        private WhereQueryOperator m_UpdateTimeOperator;

        /// <summary>
        /// Id の検査を行う。
        /// </summary>
        /// <returns>エラーの場合：エラー内容。通常時：string.Empty</returns>
        private string ValidateId()
        {
            // The single Id is checked before the collection, and the method returns on the first
            // error, so at most one Id error is reported.
            string ret;

            // 単一Id指定
            ret = this.ValidateIdSingle();
            if (!string.IsNullOrEmpty(ret))
            {
                return ret;
            }

            // Id個別指定
            ret = this.ValidateIdIndividual();
            if (!string.IsNullOrEmpty(ret))
            {
                return ret;
            }

            return string.Empty;
        }

        /// <summary>
        /// ID(単一項目)を検証する。
        /// </summary>
        /// <returns>エラー時：エラー文章、通常：string.Empty</returns>
        private string ValidateIdSingle()
        {
            // An Id of 0 means no single Id is given and is not checked. Any other value must pass
            // the entity's ValidateId, so -1 produces an error.
            if (this.Id != 0)
            {
                try
                {
                    BEExternalMasterRelationalSetting.ValidateId(this.Id, true, this.Id);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// ID(コレクションで受け取るパターン)を検証する。
        /// </summary>
        /// <returns>エラー時：エラー文章、通常：string.Empty</returns>
        private string ValidateIdIndividual()
        {
            // A null collection is skipped. Unlike the single Id, a 0 here is checked. Example:
            // [3, 0, -2] reports only 0, because the loop returns at the first failure.
            if (this.IdCollection != null)
            {
                foreach (int value in this.IdCollection)
                {
                    try
                    {
                        BEExternalMasterRelationalSetting.ValidateId(value, true, value);
                    }
                    catch (TormetoBEException ex)
                    {
                        // Collection failures are formatted with the Individual message builder,
                        // single ones with the Single builder.
                        return MessageTool.CreateConditionErrorMessageIndividual(ex);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 外部マスター区分 の検査を行う。
        /// </summary>
        private string ValidateExternalMasterType()
        {
            // Only a single value is checked here; no collection form exists for the type.
            string ret;

            // 単一Ex指定
            ret = this.ValidateExternalMasterTypeSingle();
            if (!string.IsNullOrEmpty(ret))
            {
                return ret;
            }

            return string.Empty;
        }

        /// <summary>
        /// 外部マスター区分(単一項目)を検証する。
        /// </summary>
        /// <returns>エラー時：エラー文章、通常：string.Empty</returns>
        private string ValidateExternalMasterTypeSingle()
        {
            // Because None is skipped, the None rejection inside the entity's
            // ValidateExternalMasterType is never reached from here.
            if (this.ExternalMasterType != ExternalMasterType.None)
            {
                try
                {
                    BEExternalMasterRelationalSetting.ValidateExternalMasterType(this.ExternalMasterType, true, this.ExternalMasterType);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 要素条件 の検査を行う。
        /// </summary>
        private string ValidateElementCondition()
        {
            if (this.ElementConditionCollection != null)
            {
                // Stops at the first element condition that fails; later ones are not checked.
                foreach (BEExternalMasterRelationalSettingElementCondition value in this.ElementConditionCollection)
                {
                    if (!value.Validate())
                    {
                        // Two newlines are appended after the element's message to separate it
                        // from the text of the next check.
                        return value.GetInvalidMessage() + Environment.NewLine + Environment.NewLine;
                    }
                }
            }
            return string.Empty;
        }

        private string ValidateOrderByType()
        {
            try
            {
                // Both defined members, None and Id, pass this check; only a value outside
                // OrderByType fails.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", this.OrderBy);
            }
            catch (TormetoBEException ex)
            {
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }
            return string.Empty;
        }

        /// <summary>
        /// エンティティを検証する
        /// </summary>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();

            // 検証前に前回のメッセージをクリアする。
            this.m_InvalidMessage = string.Empty;

            // The checks run in this order and their texts are concatenated as returned; an empty
            // string adds nothing.
            sb.Append(this.ValidateId());
            sb.Append(this.ValidateExternalMasterType());
            sb.Append(this.ValidateElementCondition());
            sb.Append(this.ValidateOrderByType());

            if (sb.Length > 0)
            {
                this.m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The collection starts empty through this initializer, not through the setter, so
        /// IdOperator stays Empty until something is assigned.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>
        /// By default the order is by Id, and m_OrderByDirection true means ascending.
        /// </summary>
        private BEExternalMasterRelationalSettingCondition.OrderByType m_OrderBy = BEExternalMasterRelationalSettingCondition.OrderByType.Id;
        private bool m_OrderByDirection = true;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        public BEExternalMasterRelationalSettingCondition()
        {
        }

        /// <summary>
        /// Only Id is copied from the entity. Assigning it through the property also sets
        /// IdOperator to Equal, so this condition searches on that single Id.
        /// </summary>
        public BEExternalMasterRelationalSettingCondition(BEExternalMasterRelationalSetting entityValue)
        {
            this.Id = entityValue.Id;
        }

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
                // An operator that is already set is kept. Example: if IdCollection was assigned
                // first, the operator is In, and setting Id afterwards leaves it at In.
                if (this.m_IdOperator == WhereQueryOperator.Empty)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// ID の複数順序指定(個別指定)
        /// </summary>
        public List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            set
            {
                this.m_IdCollection = value;
                // Assigning IdCollection only sets In while the operator is still Empty, so a
                // later assignment after Id leaves Equal in place.
                if (this.m_IdOperator == WhereQueryOperator.Empty)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// ID に指定されている演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }

        /// <summary>
        /// 外部マスター区分
        /// </summary>
        public ExternalMasterType ExternalMasterType
        {
            get { return this.m_ExternalMasterType; }
            set
            {
                this.m_ExternalMasterType = value;
                // ExternalMasterType gets Equal only while its operator is Empty; an explicit
                // operator set earlier survives.
                if (this.m_ExternalMasterTypeOperator == WhereQueryOperator.Empty)
                {
                    this.m_ExternalMasterTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 外部マスター区分 に指定されている演算子
        /// </summary>
        public WhereQueryOperator ExternalMasterTypeOperator
        {
            get { return this.m_ExternalMasterTypeOperator; }
            set { this.m_ExternalMasterTypeOperator = value; }
        }

        /// <summary>
        /// 更新時刻
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set
            {
                this.m_UpdateTime = value;
                // Same rule for UpdateTime. UpdateTime is neither validated nor copied by the
                // constructor.
                if (this.m_UpdateTimeOperator == WhereQueryOperator.Empty)
                {
                    this.m_UpdateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 更新時刻 に指定されている演算子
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

        /// <summary>
        /// Order By のタイプを表す値
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// None has the value 0 and Id the value 1.
            /// </summary>
            None, 
            Id,
            /// <summary>
            /// Default and NoOrder are aliases, so Default equals Id and NoOrder equals None, and
            /// they compare equal to those members.
            /// </summary>
            Default = Id,
            NoOrder = None,
        }

        /// <summary>
        /// Order By句の _{列名}_
        /// </summary>
        public BEExternalMasterRelationalSettingCondition.OrderByType OrderBy
        {
            get
            {
                return this.m_OrderBy;
            }
            set
            {
                this.m_OrderBy = value;
            }
        }

        /// <summary>
        /// Order By句の昇順(true) 降順(false)
        /// </summary>
        public bool OrderByDirection
        {
            get
            {
                return this.m_OrderByDirection;
            }
            set
            {
                this.m_OrderByDirection = value;
            }
        }

        /// <summary>
        /// エンティティの検証結果を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// オブジェクトもコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEExternalMasterRelationalSettingCondition obj)
        {
            // Only the base copy runs; the operators and the collection are handled only as far as
            // BusinessEntityBase.CopyTo handles them.
            base.CopyTo(obj);
        }
        
        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEExternalMasterRelationalSettingCondition Clone()
        {
            // The cast needs base.Clone to return this runtime type, or it throws
            // InvalidCastException.
            return (BEExternalMasterRelationalSettingCondition)base.Clone();
        }
    }
}

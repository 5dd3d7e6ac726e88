/*
 * Holds search conditions for external master link setting parameters, where each condition pairs
 * a value with a WhereQueryOperator. The values are an information type, a detail type, a number
 * or number list, and a string or string list. Setting a value fills in a default operator only
 * while that operator is still 0: Equal for a single value and Between for a list, so an operator
 * chosen earlier is kept. Validate runs the static checks of
 * BEExternalMasterRelationalSettingElement on the information type and the string values only,
 * turns each caught TormetoBEException into text through MessageTool, and keeps the joined text
 * for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部マスタ連携設定パラメータ検索条件項目検索条件を表すクラス
    /// </summary>
    [Serializable]
    public class BEExternalMasterRelationalSettingElementCondition : BusinessEntityBase
    {
        /// <summary>
        /// 情報種別を取得、設定
        /// </summary>
        public ExternalMasterRelationalInformationType InformationType
        {
            get
            {
                return this.m_InformationType;
            }
            set
            {
                this.m_InformationType = value;
                // The default applies only while the operator still holds 0, the enum's default,
                // so setting InformationTypeOperator first keeps that choice, while setting it
                // afterwards replaces Equal.
                if (this.m_InformationTypeOperator == 0)
                {
                    this.m_InformationTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        private ExternalMasterRelationalInformationType m_InformationType;

        /// <summary>
        /// 情報種別の演算子を取得、設定 
        /// </summary>
        public WhereQueryOperator InformationTypeOperator
        {
            get
            {
                return this.m_InformationTypeOperator;
            }
            set
            {
                this.m_InformationTypeOperator = value;
            }
        }

        private WhereQueryOperator m_InformationTypeOperator;

        /// <summary>
        /// 種別を取得、設定
        /// </summary>
        public short DetailType
        {
            get
            {
                return this.m_DetailType;
            }
            set
            {
                this.m_DetailType = value;
                if (this.m_DetailTypeOperator == 0)
                {
                    this.m_DetailTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        private short m_DetailType;

        /// <summary>
        /// 種別の演算子を取得、設定 
        /// </summary>
        public WhereQueryOperator DetailTypeOperator
        {
            get
            {
                return this.m_DetailTypeOperator;
            }
            set
            {
                this.m_DetailTypeOperator = value;
            }
        }

        private WhereQueryOperator m_DetailTypeOperator;

        /// <summary>
        /// 数値情報を取得、設定
        /// </summary>
        public int NumberValue
        {
            get
            {
                return this.m_NumberValue;
            }
            set
            {
                this.m_NumberValue = value;
                // NumberValue and NumberValueCollection share this one operator, so whichever is
                // set first fixes the default: setting NumberValue and then NumberValueCollection
                // leaves Equal, not Between.
                if (this.m_NumberValueOperator == 0)
                {
                    this.m_NumberValueOperator = WhereQueryOperator.Equal;
                }
            }
        }

        private int m_NumberValue;

        /// <summary>
        /// 数値情報リストを取得、設定
        /// </summary>
        public List<int> NumberValueCollection
        {
            get
            {
                return this.m_NumberValueCollection;
            }
            set
            {
                // The list is stored as given, null included.
                this.m_NumberValueCollection = value;
                if (this.m_NumberValueOperator == 0)
                {
                    this.m_NumberValueOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// Starts as an empty list, so reading it before any set returns an empty collection rather
        /// than null.
        /// </summary>
        private List<int> m_NumberValueCollection = new List<int>();

        /// <summary>
        /// 数値情報の演算子を取得、設定 
        /// </summary>
        public WhereQueryOperator NumberValueOperator
        {
            get
            {
                return this.m_NumberValueOperator;
            }
            set
            {
                this.m_NumberValueOperator = value;
            }
        }

        private WhereQueryOperator m_NumberValueOperator;

        /// <summary>
        /// 文字列情報を取得、設定
        /// </summary>
        public string StringValue
        {
            get
            {
                // A null field reads as an empty string, so callers and ValidateStringValueSingle
                // never receive null from this getter.
                if (this.m_StringValue != null)
                    return this.m_StringValue;
                else
                    return string.Empty;
            }
            set
            {
                this.m_StringValue = value;
                if (this.m_StringValueOperator == 0)
                {
                    this.m_StringValueOperator = WhereQueryOperator.Equal;
                }
            }
        }

        private string m_StringValue;

        /// <summary>
        /// 文字列情報リストを取得、設定
        /// </summary>
        public List<string> StringValueCollection
        {
            get
            {
                return this.m_StringValueCollection;
            }
            set
            {
                this.m_StringValueCollection = value;
                // Shares m_StringValueOperator with StringValue; if StringValue was set first, the
                // operator is already Equal and stays so.
                if (this.m_StringValueOperator == 0)
                {
                    this.m_StringValueOperator = WhereQueryOperator.Between;
                }
            }
        }

        private List<string> m_StringValueCollection = new List<string>();

        /// <summary>
        /// 文字列情報の演算子を取得、設定 
        /// </summary>
        public WhereQueryOperator StringValueOperator
        {
            get
            {
                return this.m_StringValueOperator;
            }
            set
            {
                this.m_StringValueOperator = value;
            }
        }

        private WhereQueryOperator m_StringValueOperator;


        private string ValidateInformationType()
        {
            string message = this.ValidateInformationTypeSingle();
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            return string.Empty;
        }

        private string ValidateInformationTypeSingle()
        {
            // The check runs only once the operator is nonzero, which setting InformationType or
            // its operator makes true; with both untouched the condition is skipped and an empty
            // string returned.
            if (this.InformationTypeOperator != 0)
            {
                try
                {
                    BEExternalMasterRelationalSettingElement.ValidateInformationType(this.InformationType, true, this.InformationType);
                }
                catch (TormetoBEException exception)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(exception);
                }
            }
            return string.Empty;
        }

        private string ValidateStringValue()
        {
            // The single value is checked first; if it fails, its message is returned alone and
            // the list is not checked at all.
            string message = this.ValidateStringValueSingle();
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            message = this.ValidateStringValueIndividual();
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            return string.Empty;
        }

        private string ValidateStringValueSingle()
        {
            // An unset or empty StringValue is skipped, since the getter maps null to an empty
            // string.
            if (!string.IsNullOrEmpty(this.StringValue))
            {
                try
                {
                    BEExternalMasterRelationalSettingElement.ValidateStringValue(this.StringValue, true, this.StringValue);
                }
                catch (TormetoBEException exception)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(exception);
                }
            }
            return string.Empty;
        }

        private string ValidateStringValueIndividual()
        {
            if (this.StringValueCollection != null)
            {
                // Stops at the first failing entry and returns its message built by the Individual
                // variant, so later bad entries are not reported.
                foreach (string value in this.StringValueCollection)
                {
                    try
                    {
                        BEExternalMasterRelationalSettingElement.ValidateStringValue(value, true, value);
                    }
                    catch (TormetoBEException exception)
                    {
                        return MessageTool.CreateConditionErrorMessageIndividual(exception);
                    }
                }
            }
            return string.Empty;
        }

        public bool Validate()
        {
            StringBuilder builder = new StringBuilder();
            // Cleared first so a message from an earlier failed call does not survive a passing
            // one.
            this.m_InvalidMessage = string.Empty;
            builder.Append(this.ValidateInformationType());
            builder.Append(this.ValidateStringValue());
            // The two messages are joined by Append with no separator, and any non-empty text
            // means failure; for example, a bad information type plus a bad list entry give both
            // messages run together and a false result.
            if (0 < builder.Length)
            {
                this.m_InvalidMessage = builder.ToString();
                return false;
            }
            return true;
        }

        private string m_InvalidMessage = string.Empty;


        public string GetInvalidMessage()
        {
            // Returns the text from the last Validate call: empty before the first call or after a
            // passing one.
            return this.m_InvalidMessage;
        }


        /// <summary>
        /// このコピー先にコピーする
        /// </summary>
        public void CopyTo(BEExternalMasterRelationalSettingElementCondition obj)
        {
            // Copying is left entirely to BusinessEntityBase.CopyTo; this overload only narrows
            // the parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトを複製する
        /// </summary>
        public new BEExternalMasterRelationalSettingElementCondition Clone()
        {
            // The cast succeeds only if base.Clone returns an instance of this class; the new
            // modifier hides the base method, so a caller holding a BusinessEntityBase reference
            // reaches the base Clone instead.
            return (BEExternalMasterRelationalSettingElementCondition)base.Clone();
        }
    }
}

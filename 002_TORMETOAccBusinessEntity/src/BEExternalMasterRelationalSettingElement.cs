/*
 * One element of an external master relational setting. It ties a parent setting id to an
 * information type, a short detail type, a number and a string value. The StringValue setter turns
 * null into an empty string and trims trailing whitespace, so the stored string is never null.
 * Validate runs three checks, each in its own try: the parent id is greater than 0, the
 * information type is defined and not None, and a non-empty string fits StringValueLength.
 * DetailType and NumberValue are not validated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部マスター関連設定要素 のエンティティ
    /// </summary>
    [Serializable]
    public class BEExternalMasterRelationalSettingElement : BusinessEntityBase, IMasterEntity, ICloneable
    {
        /// 物理テーブル名
        public const string PhysicalTableName = "XMRelationalSettingElement";

        /// マスター名(参照用)
        public const string MasterName = "外部マスター関連設定要素";

        public const string ExternalMasterRelationalSettingIdCaption = "外部マスター関連設定ID";
        /// <summary>
        /// 外部マスター関連設定ID
        /// </summary>
        private int m_ExternalMasterRelationalSettingId;

        /// <summary>
        /// 外部マスター関連設定ID のプロパティ
        /// </summary>
        [ToStringParameter]
        public int ExternalMasterRelationalSettingId
        {
            get { return m_ExternalMasterRelationalSettingId; }
            set { m_ExternalMasterRelationalSettingId = value; }
        }

        public const string InformationTypeCaption = "情報区分";
        /// <summary>
        /// 情報区分
        /// </summary>
        private ExternalMasterRelationalInformationType m_InformationType;

        /// <summary>
        /// 情報区分 のプロパティ
        /// </summary>
        [ToStringParameter]
        public ExternalMasterRelationalInformationType InformationType
        {
            get { return m_InformationType; }
            set { m_InformationType = value; }
        }
        public const string DetailTypeCaption = "詳細区分";
        /// <summary>
        /// 詳細区分
        /// </summary>
        private short m_DetailType;

        /// <summary>
        /// 詳細区分 のプロパティ
        /// </summary>
        [ToStringParameter]
        public short DetailType
        {
            get { return m_DetailType; }
            set { m_DetailType = value; }
        }

        public const string NumberValueCaption = "数値";
        /// <summary>
        /// 数値
        /// </summary>
        private int m_NumberValue;

        /// <summary>
        /// 数値 のプロパティ
        /// </summary>
        public int NumberValue
        {
            get { return m_NumberValue; }
            set { m_NumberValue = value; }
        }

        public const string StringValueCaption = "文字列値";
        /// StringValue最大長
        public const int StringValueLength = 255;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// Starts empty, which matches what the setter stores for null.
        /// </summary>
        private string m_StringValue = string.Empty;

        public BEExternalMasterRelationalSettingElement()
        {
        }

        /// <summary>
        /// Values go through the property setters. The default null for stringValue therefore
        /// becomes an empty string, and trailing spaces are trimmed.
        /// </summary>
        public BEExternalMasterRelationalSettingElement(int externalMasterRelationalSettingId, ExternalMasterRelationalInformationType informationType, short detailType, int numberValue, string stringValue = null)
        {
            this.ExternalMasterRelationalSettingId = externalMasterRelationalSettingId;
            this.InformationType = informationType;
            this.DetailType = detailType;
            this.NumberValue = numberValue;
            this.StringValue = stringValue;
        }

        #region Methods
        /// <summary>
        /// 外部マスター関連設定IDを検証する。
        /// </summary>
        public static bool ValidateExternalMasterRelationalSettingId(int externalMasterRelationalSettingId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () => {
                                          // A new element has parent id 0, which fails this check.
                                          // The parent id has to be set before the setting's
                                          // ValidateElements calls Validate on the element.
                                          EntityValidator.CheckGreater(externalMasterRelationalSettingId, 0, ExternalMasterRelationalSettingIdCaption, tag);
                                      });
        }

        /// <summary>
        /// 情報区分を検証する。
        /// </summary>
        public static bool ValidateInformationType(ExternalMasterRelationalInformationType informationType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () => {
                                          EntityValidator.CheckEnum(informationType, typeof(ExternalMasterRelationalInformationType), InformationTypeCaption, tag);
                                          // After CheckEnum, a defined None value is still
                                          // rejected with its own message.
                                          if (informationType == ExternalMasterRelationalInformationType.None) { 
                                              throw new TormetoBEEnumException(InformationTypeCaption, $"{InformationTypeCaption}にExternalMasterRelationalInformationType.None(指定なし)を設定することはできません。", tag);
                                          }
                                      });
        }

        /// <summary>
        /// Stringのプロパティを検証する。
        /// </summary>
        public static bool ValidateStringValue(string stringValue, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Empty strings skip the length check. Null never reaches here through the
                // property, since the setter turns it into an empty string.
                if (!string.IsNullOrEmpty(stringValue))
                {
                    // The length is measured after trailing whitespace has been trimmed. Example:
                    // 300 characters exceed 255 and fail, but "abc" followed by many spaces is
                    // stored as "abc" and passes.
                    EntityValidator.CheckLength(stringValue, StringValueLength, StringValueCaption, tag);
                }
            });
        }

        /// <summary>
        /// エンティティの検証結果を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the last Validate call, or an empty string after success.
            return m_InvalidMessage;
        }

        /// <summary>
        /// オブジェクトもコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEExternalMasterRelationalSettingElement obj)
        {
            // Only the base copy runs here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEExternalMasterRelationalSettingElement Clone()
        {
            // The cast needs base.Clone to return this runtime type, or it throws
            // InvalidCastException.
            return (BEExternalMasterRelationalSettingElement)base.Clone();
        }

        /// <summary>
        /// デバッグ用文字列取得
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Only MasterName is shown, not the element's values.
                sb.Append(MasterName);

                return sb.ToString();
            }
        }

        /// <summary>
        /// エンティティを検証します。
        /// </summary>
        public bool Validate()
        {
            StringBuilder errDetail = new StringBuilder();

            //検証前に前回のメッセージをクリアする。
            m_InvalidMessage = string.Empty;

            try
            {
                // The checked value is also passed as the tag; each of the three checks has its
                // own try, so all of them run.
                BEExternalMasterRelationalSettingElement.ValidateExternalMasterRelationalSettingId(this.ExternalMasterRelationalSettingId, true, this.ExternalMasterRelationalSettingId);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            try
            {
                BEExternalMasterRelationalSettingElement.ValidateInformationType(this.InformationType, true, this.InformationType);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            try
            {
                BEExternalMasterRelationalSettingElement.ValidateStringValue(this.StringValue, true, this.StringValue);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            // Example: parent id 0 and InformationType None give two lines in that order, and
            // Validate returns false.
            if (errDetail.Length > 0)
            {
                m_InvalidMessage = errDetail.ToString();
                return false;
            }
            return true;
        }
        #endregion

        public string StringValue
        {
            get
            {
                return this.m_StringValue;
            }
            set
            {
                // TrimEnd removes trailing whitespace only; leading spaces are kept, so " x " is
                // stored as " x".
                this.m_StringValue = (value ?? string.Empty).TrimEnd();
            }
        }
    }
}
